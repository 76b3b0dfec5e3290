using UnityEngine;

/// <summary>
/// The strip of three button hints at the foot of the menu screens, each an icon and a text.
/// strip holds what is drawn; a hint with no icon and no text is left out.
/// </summary>
public class ScreenUIScript : MonoBehaviour
{
	public string[] icons = {string.Empty, string.Empty, string.Empty};
	public string[] texts = {string.Empty, string.Empty, string.Empty};
	public string strip = string.Empty;
	
	//=======================================================
	public void SetIcons (string a, string b, string c)
	{
		icons = new string[]{a, b, c};
		StripUpdate();
	}
	
	//=======================================================
	public void SetTexts (string a, string b, string c)
	{
		texts = new string[]{a, b, c};
		StripUpdate();
	}
	
	//=======================================================
	/// <summary>
	/// n counts from 1, so 3 is the third hint.
	/// </summary>
	public void SetText (string text, int n)
	{
		texts[n - 1] = text;
		StripUpdate();
	}
	
	//=======================================================
	public void StripUpdate ()
	{
		strip = string.Empty;
		for (int i = 0; i < 3; i++)
		{
			if (icons[i] != string.Empty || texts[i] != string.Empty)
			{
				strip += (strip == string.Empty ? string.Empty : "   ") + "[" + icons[i] + "] " + texts[i];
			}
		}
	}
	
	//=======================================================
	public void doShow ()
	{
		gameObject.SetActive(true);
		StripUpdate();
	}
}
