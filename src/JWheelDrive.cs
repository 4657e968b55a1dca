/*
 * Lists the three choices of which wheels a vehicle drives.
 */
using UnityEngine;

[System.Serializable]
public enum JWheelDrive {
	Front,
	Back,
	All
}
