// Stand-in for the engine's standard-assets character motor: only what the game's scripts call.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public Vector3 velocity;
	
	public void SetVelocity(Vector3 velocity)
	{
		this.velocity = velocity;
	}
}
