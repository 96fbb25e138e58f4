/*
 * Which axes a random movement may use, from none up to all three.
 */
using UnityEngine;

public enum RandomMoveCoordinates {None, XY, XZ, YZ, XYZ};
