/*
 * Serializable enum of seven pickup kinds: health and several ammunition types.
 */
using UnityEngine;
using System;

[Serializable]
public enum PickupType {
	Health,
	Rockets,
	Magazines,
	SniperMagazines,
	Shells,
	Projectiles,
	StickGrenades
}
