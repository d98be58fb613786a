/*
 * Serializable five-value fire mode enum; none is first, so zero.
 */
using UnityEngine;
using System;

[Serializable]
public enum fireMode {
	none,
	semi,
	auto,
	burst,
	launcher
}
