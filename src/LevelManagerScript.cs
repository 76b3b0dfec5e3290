using UnityEngine;

public enum GameState
{
	gsPlaying,
	gsFailed
}

public enum CauseOfDeath
{
	codAcid
}

/// <summary>
/// The running level's state, shared by the level's pieces. A level's Start sets it playing; a
/// failure holds it failed until the reloaded level starts again.
/// </summary>
public class LevelManagerScript : MonoBehaviour
{
	static public GameState gameState = GameState.gsPlaying;
	
	/// <summary>
	/// The shots the player has in hand; a refunded bullet gives its shot back.
	/// </summary>
	static public int shots;
	
	void Start ()
	{
		gameState = GameState.gsPlaying;
	}
	
	//=======================================================
	static public void attemptRefund (GameObject bullet)
	{
		if (gameState == GameState.gsPlaying)
		{
			Object.Destroy(bullet);
			shots++;
		}
	}
	
	//=======================================================
	static public void restartAfterFailure (CauseOfDeath cause)
	{
		if (gameState == GameState.gsPlaying)
		{
			gameState = GameState.gsFailed;
			Debug.Log("Failed : " + cause);
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
