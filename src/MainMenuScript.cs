using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	/// <summary>
	/// The strip of button hints that the menus write to.
	/// </summary>
	public ScreenUIScript ScreenUI;
}
