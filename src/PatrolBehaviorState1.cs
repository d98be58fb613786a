/*
 * Serializable enum for two patrol states: moving, or waiting to move.
 */
using UnityEngine;
using System;

[Serializable]
public enum PatrolBehaviorState1 {
	MovingToNextPatrolPoint,
	WaitingForNextMove
}
