using UnityEngine;

/// <summary>
/// The music, on the GameManager's child "GameMusic" beside its AudioSource. The player's slider
/// (0 to 1, saved under "musicvolume") sets the loudness; panVolume fades on top of it.
/// </summary>
public class GameMusicScript : MonoBehaviour
{
	private float slider;
	private float volume = 1;
	private float targetVolume = 1;
	private float fadeSpeed;
	
	void Awake ()
	{
		slider = PlayerPrefs.GetFloat("musicvolume", 1);
	}
	
	void Update ()
	{
		volume = Mathf.MoveTowards(volume, targetVolume, fadeSpeed * Time.deltaTime);
		audio.volume = slider * volume;
	}
	
	//=======================================================
	/// <summary>
	/// Moves the slider by dir per second while held.
	/// </summary>
	public void slide (float dir)
	{
		slider = Mathf.Clamp01(slider + dir * Time.deltaTime);
		PlayerPrefs.SetFloat("musicvolume", slider);
		audio.volume = slider * volume;
	}
	
	//=======================================================
	public float getSlider ()
	{
		return slider;
	}
	
	//=======================================================
	/// <summary>
	/// Fades the music to v over the given seconds; 0 seconds sets it at once.
	/// </summary>
	public void panVolume (float v, float seconds)
	{
		targetVolume = v;
		fadeSpeed = seconds > 0 ? Mathf.Abs(v - volume) / seconds : float.MaxValue;
	}
	
	//=======================================================
	/// <summary>
	/// Plays the track of that name, unless it is the one already playing.
	/// </summary>
	public void attemptChangeTrack (string track)
	{
		if (audio.clip != null && audio.clip.name == track)
		{
			return;
		}
		audio.clip = (AudioClip) Resources.Load(track, typeof(AudioClip));
		audio.Play();
	}
}
