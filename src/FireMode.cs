/*
 * Serializable two-value fire mode enum, separate from lowercase fireMode.
 */
using UnityEngine;
using System;

[Serializable]
public enum FireMode {
	semi,
	auto
}
