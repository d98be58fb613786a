/*
 * Declares a serializable two-value enum for ammunition: Magazines or Bullets.
 */
using UnityEngine;
using System;

[Serializable]
public enum Ammo {
	Magazines,
	Bullets
}
