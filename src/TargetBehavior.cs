/*
 * How a target behaves: it stays in place, moves, or flies.
 */
using UnityEngine;

public enum TargetBehavior {Static, Moving, Flying};
