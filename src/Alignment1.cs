/*
 * The same seven anchor values as Alignment, as a separate type.
 */
using UnityEngine;

public enum Alignment1 {None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot};
