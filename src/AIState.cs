/*
 * Names the four states an AI-controlled object can be in.
 */
using UnityEngine;

public enum AIState {Idle,Patrol,Attacking,TurnPosition};
