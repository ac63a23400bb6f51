/*
 * Repeats the CarDriveType members with the same integer values 0 to 3.
 */
using System;

[Serializable]
public enum CarDriveTypeMobile : int
{
	FrontWheelDrive = 0,
	RearWheelDrive = 1,
	FourWheelDrive = 2,
	NoWheels = 3,
}
