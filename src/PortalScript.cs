/*
 * Teleports bullets and the player to linkPortal. The linked portal stores the arriving collider
 * in heated so it is not sent straight back, and clears it once the collider is seen staying
 * inside.
 */
using System;
using UnityEngine;
using Random=UnityEngine.Random;

[Serializable]
public class PortalScript : MonoBehaviour {
	public virtual void  Main () {
	}
	
	public PortalScript linkPortal;
	public AudioClip[] chewSounds;
	public AudioClip playerTPSound;
	public Collider heated;
	/// <summary>
	/// Negative while the portal works; bake makes it positive, and Update then shrinks the portal
	/// to nothing over 0.5 seconds, with teleports off until reset.
	/// </summary>
	private float timer = -1;
	private Vector3 localScale = new Vector3();
	
	public virtual void  Start () {
		localScale = transform.localScale;
	}
	
	public virtual void  reset () {
		transform.localScale = localScale;
		timer = -1;
	}
	
	public virtual void  bake () {
		timer = 0.01f;
	}
	
	public virtual void  OnTriggerStay ( Collider collider  )  {
		if (heated == collider)
			{
				heated = null;
			}
	}
	
	public virtual void  OnTriggerEnter ( Collider collider  )  {
		if (timer < 0 && heated != collider)
			{
				if (collider.tag == "bullet" || collider.tag == "Player")
					{
						linkPortal.heated = collider;
						collider.transform.position = linkPortal.transform.position;
						if (collider.tag != "Player")
							{
								audio.clip = chewSounds[(int) Mathf.Floor(Random.Range(0, chewSounds.Length))];
							}
						else
							{
								audio.clip = playerTPSound;
								bake();
								linkPortal.bake();
							}
						if (!GameManagerScript.classAudio.mute)
							{
								audio.Play();
							}
						particleEmitter.Emit();
					}
			}
	}
	
	public virtual void  Update (  )  {
		// Turns the portal to face the main camera every frame.
		transform.LookAt(Camera.main.transform.position);
		if (timer > 0)
			{
				timer += Time.deltaTime;
				transform.localScale = localScale*Mathf.Clamp01(1-timer*2);
			}
	}
}
