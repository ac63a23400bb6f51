/*
 * Lists four drive layouts as integer values 0 to 3.
 */
using System;

[Serializable]
public enum CarDriveType : int
{
	FrontWheelDrive = 0,
	RearWheelDrive = 1,
	FourWheelDrive = 2,
	NoWheels = 3,
}
