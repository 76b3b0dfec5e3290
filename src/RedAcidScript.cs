/*
 * Swallows the first bullet or player that touches it: swallow turns off the collider and plays a
 * sound. While the game is playing, Update then shrinks the blob towards the contact point, and
 * reset restores the stored start position and scale.
 */
using System;
using UnityEngine;

[Serializable]
public class RedAcidScript : MonoBehaviour {
	public virtual void  Main () {
	}
	
	/// <summary>
	/// 1 is ready to swallow and 0 is swallowing or swallowed; only reset sets it back to 1.
	/// </summary>
	private int state = 1;
	private float animTime;
	private Vector3 swallowPos = new Vector3();
	private Vector3 scale = new Vector3();
	private Vector3 position = new Vector3();
	
	public virtual void  reset (  )  {
		state = 1;
		transform.localPosition = position;
		transform.localScale = scale;
		transform.collider.enabled = true;
		animTime = 0;
	}
	
	public virtual void  Start (  )  {
		scale = transform.localScale;
		position = transform.localPosition;
		reset();
	}
	
	public virtual void  Update (  )  {
		if (LevelManagerScript.gameState != GameState.gsPlaying)
			{
				return ;
			}
		if (state == 0)
			{
				if (animTime < 1)
					{
						// At four times the frame time, the shrink takes about a quarter of a
						// second.
						animTime += Time.deltaTime * 4;
					}
				else
					{
						animTime = 1;
					}
				transform.localScale = Vector3.Lerp(scale, new Vector3(0, 0, 0), animTime);
				transform.localPosition = Vector3.Lerp(position, swallowPos, animTime);
			}
	}
	
	public virtual bool swallow ( Vector3 pos  )  {
		if (state == 0)
			{
				return false;
			}
		state = 0;
		if (transform.parent != null)
			{
				// The contact point is converted to parent space because the animation lerps
				// localPosition.
				swallowPos = transform.parent.InverseTransformPoint(pos);
			}
		else
			{
				swallowPos = pos;
			}
		transform.collider.enabled = false;
		// Bigger blobs sound lower: average scale is clamped to 1..2, so the pitch runs from 2
		// down to 1.
		audio.pitch = 3-Mathf.Clamp((transform.localScale.x+transform.localScale.y+transform.localScale.z)/3, 1, 2);
		if (!GameManagerScript.classAudio.mute)
			{
				audio.Play();
			}
		return true;
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  )  {
		if (collision.collider.tag == "bullet" && state == 1)
			{
				swallow(collision.collider.transform.position);
				LevelManagerScript.attemptRefund(collision.collider.gameObject);
			}
		else
			{
				if (collision.collider.tag == "Player" && state == 1)
					{
						swallow(collision.collider.transform.position);
						LevelManagerScript.restartAfterFailure(CauseOfDeath.codAcid);
					}
			}
	}
}
