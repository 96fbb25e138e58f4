/*
 * Camera navigation modes: third-person, cockpit view, or none selected.
 */
using UnityEngine;

public enum NavMode{Third,Cockpit,None};
