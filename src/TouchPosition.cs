/*
 * Nine screen regions in a three-by-three grid for placing a touch.
 */
using UnityEngine;

public enum TouchPosition { Top, Middle, Bottom, TopLeft, TopRight, MiddleLeft, MiddleRight, BottomLeft, BottomRight};
