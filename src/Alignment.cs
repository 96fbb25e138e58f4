/*
 * Six screen-edge anchor positions plus None, the default zero value.
 */
using UnityEngine;

public enum Alignment{ None, LeftTop, RightTop, LeftBot, RightBot, MiddleTop, MiddleBot};
