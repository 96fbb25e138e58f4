/*
 * A third enum with the same seven anchor names, distinct from both others.
 */
using UnityEngine;

public enum Alignment_New {None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot};
