/*
 * Launches a Player-tagged collider entering the trigger along the pad's up axis at strength, with
 * sound unless muted.
 */
using UnityEngine;

public class JumpPadScript : MonoBehaviour
{
	public float strength = 50;
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter (Collider collider)
	{
		if (collider.tag == "Player")
		{
			CharacterMotor motor = collider.GetComponent("CharacterMotor") as CharacterMotor;
			motor.SetVelocity(transform.up * strength);
			if (!GameManagerScript.classAudio.mute)
				audio.Play();
		}
	}
}
