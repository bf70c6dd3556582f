/*
 * Groups a helicopter's scene objects, audio and physics components, effect names and turret
 * settings in one serializable class with no methods.
 */
using System;
using UnityEngine;

/// <summary>
/// Lets Unity save these public fields and show them in the inspector when this class is a field of
/// a component.
/// </summary>
[Serializable]
public class HelicopterData
{
	//Helicopter Appearance
	public GameObject body;
	public GameObject barrel;
	public GameObject mainRotor;
	public GameObject tailRotor;
	public GameObject muzzleFlash1;
	public GameObject muzzleFlash2;
	public float rotorSpeed;

	//Cosmetic Effects
	public string projectile = string.Empty;
	public string muzzleFlash = string.Empty;
	public string sound = string.Empty;
	public AudioSource rotorSound;

	//Physics
	public Rigidbody rigidBody;
	public BoxCollider collider;
	
	//Heli Turret and Combat
	public float idleToAimRange;
	public float aimSpeed;
	public float aimToFireAngle;
	public float rof;
	public float currentRof = 0.0f;
	public float baseHeight = 25f;
}
