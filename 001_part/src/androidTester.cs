/*
 * An empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
using System;

[Serializable]
public class androidTester : MonoBehaviour
{
}
