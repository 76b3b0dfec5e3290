/*
 * Drives the options menu, a vertical list of item Transforms whose names decide what each entry
 * does. Each setting is applied at once to Unity's Screen, QualitySettings or Application and
 * saved in PlayerPrefs. activate resets the highlight and the resolution index, and refresh
 * rebuilds every label from the live or stored settings after any change. Update turns joystick
 * deflection into one-shot clicks, runs key rebinding, dispatches confirm, left and right presses
 * by the highlighted entry's name, and moves the highlight. highlightChanged sets the hint bar and
 * the scroll target that offset eases towards, and backPressed closes the credits panel before the
 * caller may leave the menu.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsMenuScript : MonoBehaviour {
	public virtual void  Main () {
	}
	
	/// <summary>
	/// Menu entries in display order; selected indexes into it, and each entry's name (such as
	/// "resolution", "aa" or "exit") picks what a press does in Update and which hints
	/// highlightChanged shows.
	/// </summary>
	public Transform[] items;
	/// <summary>
	/// Index of the highlighted entry in items, kept between 0 and items.Length - 1 by the up/down
	/// handling in Update.
	/// </summary>
	private int selected;
	public TextMesh windowedText;
	public TextMesh resolutionText;
	public TextMesh vsyncText;
	public TextMesh aaText;
	public TextMesh cuntconfigText;
	public TextMesh framelimitText;
	public TextMesh senseiText;
	public TextMesh invertText;
	public TextMesh musicText;
	public TextMesh sfxText;
	public Transform CreditsChip;
	public TextMesh exitText;
	public MainMenuScript mainMenuScript;
	public GameObject setKeysObject;
	public TextMesh controlSetTextDown;
	public TextMesh controlSetTextUp;
	/// <summary>
	/// Index into Screen.resolutions of the resolution shown in the menu; it reaches the screen
	/// only when setRes runs, so it can differ from the current mode.
	/// </summary>
	private int selectedRes;
	/// <summary>
	/// Scroll offset eased towards offsetTarget every frame in Update; highlightChanged sets
	/// offsetTarget to the negated local position of the highlighted entry.
	/// </summary>
	public Vector3 offset = new Vector3();
	public Vector3 offsetTarget = new Vector3();
	/// <summary>
	/// Seconds a stick direction has been held past 0.5. Update fires a click as soon as this goes
	/// positive and then sets it to -0.2, so the first deflection clicks at once and a held stick
	/// repeats about every 0.2 seconds.
	/// </summary>
	public float joyClickTimer;
	/// <summary>
	/// One-frame flags derived from the stick at the top of Update and read later in the same
	/// Update as if the matching key had been released.
	/// </summary>
	public bool joyClickLeft;
	public bool joyClickRight;
	public bool joyClickUp;
	public bool joyClickDown;
	
	public virtual void  Start () {
	}
	
	/// <summary>
	/// Prepares the menu each time it opens: clears the rebind messages and highlights the first
	/// entry, or the second when skip is true. It also snaps the scroll offset to zero and finds
	/// which entry of Screen.resolutions equals the current resolution.
	/// </summary>
	public virtual void  activate ( bool skip  )  {
		controlSetTextDown.text = string.Empty;
		controlSetTextUp.text = string.Empty;
		selected = 0;
		if (skip)
			{
				selected = 1;
			}
		offset = Vector3.zero;
		// highlightChanged also plays the move sound and sets offsetTarget, so the list eases from
		// the zeroed offset to the highlighted entry.
		highlightChanged();
		// The windowed label names the mode a toggle would switch to, not the current one: in
		// windowed mode it reads "fullscreen".
		if (!Screen.fullScreen)
			{
				windowedText.text = "fullscreen";
			}
		else
			{
				windowedText.text = "windowed";
			}
		selectedRes = 0;
		// The first entry equal to Screen.currentResolution becomes the chosen index; if none
		// matches, the index stays 0.
		for (int i = 0; i < Screen.resolutions.Length; i++)
			{
				if (Screen.resolutions[i].Equals(Screen.currentResolution))
					{
						selectedRes = i;
						break;
					}
			}
		refresh();
	}
	
	/// <summary>
	/// Shows the resolution at selectedRes as width x height, e.g. "resolution\n1920x1080", and
	/// asks ScreenUI to update its strip.
	/// </summary>
	public virtual void  setResText (  )  {
		resolutionText.text = "resolution\n"+Screen.resolutions[selectedRes].width+"x"+Screen.resolutions[selectedRes].height;
		mainMenuScript.ScreenUI.StripUpdate();
	}
	
	/// <summary>
	/// Rebuilds every label. Vsync, AA and frame limit come from the values stored in PlayerPrefs.
	/// The control preset, sensitivity, look direction, music level and sfx mute come from
	/// GameManagerScript.
	/// </summary>
	public virtual void  refresh (  )  {
		setResText();
		// A trailing "*" marks a chosen resolution whose size differs from the current screen
		// size, i.e. one that setRes has not applied yet.
		if (Screen.resolutions[selectedRes].width != Screen.width || Screen.resolutions[selectedRes].height != Screen.height)
			{
				resolutionText.text = resolutionText.text+"*";
			}
		// Reads the stored PlayerPrefs value rather than QualitySettings; with nothing stored, the
		// default 1 shows "vsync on".
		if (PlayerPrefs.GetInt("vsync", 1) == 0)
			{
				vsyncText.text = "vsync off";
			}
		else
			{
				vsyncText.text = "vsync on";
			}
		// With nothing stored, the default 8 shows "8x AA"; a stored value other than 2, 4 or 8
		// leaves the label as it was.
		if (PlayerPrefs.GetInt("aa", 8) == 2)
			{
				aaText.text = "2x AA";
			}
		else
			{
				if (PlayerPrefs.GetInt("aa", 8) == 4)
					{
						aaText.text = "4x AA";
					}
				else
					{
						if (PlayerPrefs.GetInt("aa", 8) == 8)
							{
								aaText.text = "8x AA";
							}
					}
			}
		// -1 is the stored value for no limit; the four values match the cycle in
		// toggleFrameLimiter, and any other stored value leaves the label unchanged.
		if (PlayerPrefs.GetInt("targetframerate", -1) == -1)
			{
				framelimitText.text = "frame limit\nover 9k";
			}
		if (PlayerPrefs.GetInt("targetframerate", -1) == 30)
			{
				framelimitText.text = "frame limit\n30";
			}
		if (PlayerPrefs.GetInt("targetframerate", -1) == 60)
			{
				framelimitText.text = "frame limit\n60";
			}
		if (PlayerPrefs.GetInt("targetframerate", -1) == 120)
			{
				framelimitText.text = "frame limit\n120";
			}
		ControlPreset preset = GameManagerScript.currentControlPreset;
		if (preset == ControlPreset.WASD)
			{
				cuntconfigText.text = "input config\nWASD";
			}
		else
			{
				if (preset == ControlPreset.AZERTY)
					{
						cuntconfigText.text = "input config\nAZERTY";
					}
				else
					{
						if (preset == ControlPreset.CONTROLLER)
							{
								cuntconfigText.text = "input config\ncontroller";
							}
						else
							{
								if (preset == ControlPreset.CUSTOM)
									{
										cuntconfigText.text = "input config\ncustom";
									}
							}
					}
			}
		// The rebind prompt object is shown only for the custom preset and only while no rebind is
		// running; Update hides it when F1 starts a rebind.
		setKeysObject.SetActive(GameManagerScript.currentControlPreset == ControlPreset.CUSTOM && !InputScript.IsRebinding());
		// Sensitivity is shown rounded to a whole number, e.g. 2.6 shows as "3".
		senseiText.text = "sensitivity\n"+GameManagerScript.getMouseSensitivity().ToString("F0");
		// A negative value from getMousePotential is shown as inverted look.
		if (GameManagerScript.getMousePotential() < 0)
			{
				invertText.text = "look\ninverted";
			}
		else
			{
				invertText.text = "look\nnormal";
			}
		// The slider value is scaled by 100 and rounded, e.g. 0.75 shows as "music 75".
		musicText.text = "music "+(GameManagerScript.gameMusic.getSlider()*100).ToString("F0");
		if (!GameManagerScript.classAudio.mute)
			{
				sfxText.text = "sfx on";
			}
		else
			{
				sfxText.text = "sfx off";
			}
	}
	
	/// <summary>
	/// Writes the label for the mode being left, which after the flip is the mode the next toggle
	/// would choose, and then flips Screen.fullScreen.
	/// </summary>
	public virtual void  toggleWindowedMode (  )  {
		GameManagerScript.playMenuItemSound();
		if (Screen.fullScreen)
			{
				windowedText.text = "fullscreen";
			}
		else
			{
				windowedText.text = "windowed";
			}
		Screen.fullScreen = !Screen.fullScreen;
		refresh();
	}
	
	/// <summary>
	/// Cycles the control preset WASD, AZERTY, CONTROLLER, CUSTOM and back to WASD, saves it as an
	/// int under "inputconfig" and has ScreenUI show again. A preset outside these four is left as
	/// it is but is still saved.
	/// </summary>
	public virtual void  toggleCuntConfig (  )  {
		ControlPreset preset = GameManagerScript.currentControlPreset;
		if (preset == ControlPreset.WASD)
			{
				GameManagerScript.currentControlPreset = ControlPreset.AZERTY;
			}
		else
			{
				if (preset == ControlPreset.AZERTY)
					{
						GameManagerScript.currentControlPreset = ControlPreset.CONTROLLER;
					}
				else
					{
						if (preset == ControlPreset.CONTROLLER)
							{
								GameManagerScript.currentControlPreset = ControlPreset.CUSTOM;
							}
						else
							{
								if (preset == ControlPreset.CUSTOM)
									{
										GameManagerScript.currentControlPreset = ControlPreset.WASD;
									}
							}
					}
			}
		PlayerPrefs.SetInt("inputconfig", (int) GameManagerScript.currentControlPreset);
		mainMenuScript.ScreenUI.doShow();
		refresh();
	}
	
	/// <summary>
	/// Flips vSyncCount between 0 and 1, and any other count, such as 2, becomes 1. The result is
	/// saved under "vsync", which refresh reads.
	/// </summary>
	public virtual void  toggleVSYNC (  )  {
		GameManagerScript.playMenuItemSound();
		if (QualitySettings.vSyncCount == 0)
			{
				QualitySettings.vSyncCount = 1;
			}
		else
			{
				if (QualitySettings.vSyncCount == 1)
					{
						QualitySettings.vSyncCount = 0;
					}
				else
					{
						QualitySettings.vSyncCount = 1;
					}
			}
		PlayerPrefs.SetInt("vsync", QualitySettings.vSyncCount);
		refresh();
	}
	
	/// <summary>
	/// Starts from the stored limit rather than the live Application.targetFrameRate, then steps
	/// through -1 (no limit), 30, 60 and 120. Forward from 120 wraps to -1, and backward from -1
	/// wraps to 120. A stored value outside the cycle becomes -1 going forward and 60 going
	/// backward.
	/// </summary>
	public virtual void  toggleFrameLimiter ( int dir  )  {
		GameManagerScript.playMenuItemSound();
		Application.targetFrameRate = PlayerPrefs.GetInt("targetframerate", -1);
		if (dir > 0)
			{
				if (Application.targetFrameRate == -1)
					{
						Application.targetFrameRate = 30;
					}
				else
					{
						if (Application.targetFrameRate == 30)
							{
								Application.targetFrameRate = 60;
							}
						else
							{
								if (Application.targetFrameRate == 60)
									{
										Application.targetFrameRate = 120;
									}
								else
									{
										Application.targetFrameRate = -1;
									}
							}
					}
			}
		else
			{
				if (Application.targetFrameRate == -1)
					{
						Application.targetFrameRate = 120;
					}
				else
					{
						if (Application.targetFrameRate == 30)
							{
								Application.targetFrameRate = -1;
							}
						else
							{
								if (Application.targetFrameRate == 60)
									{
										Application.targetFrameRate = 30;
									}
								else
									{
										Application.targetFrameRate = 60;
									}
							}
					}
			}
		PlayerPrefs.SetInt("targetframerate", Application.targetFrameRate);
		refresh();
	}
	
	/// <summary>
	/// Adds dir to the current mouse sensitivity; Update passes 4 times the frame time, plus or
	/// minus, so holding a direction changes it by about 4 per second.
	/// </summary>
	public virtual void  changeSensei ( float dir  )  {
		GameManagerScript.setMouseSensitivity(GameManagerScript.getMouseSensitivity()+dir);
		refresh();
	}
	
	/// <summary>
	/// Steps the multisample count through 2, 4 and 8: forward 2 to 4 to 8 to 2, backward 8 to 4 to
	/// 2 to 8. Any other current value, such as 0, becomes 8 in either direction. The result is
	/// saved under "aa".
	/// </summary>
	public virtual void  toggleAA ( int dir  )  {
		GameManagerScript.playMenuItemSound();
		if (dir > 0)
			{
				if (QualitySettings.antiAliasing == 2)
					{
						QualitySettings.antiAliasing = 4;
					}
				else
					{
						if (QualitySettings.antiAliasing == 4)
							{
								QualitySettings.antiAliasing = 8;
							}
						else
							{
								if (QualitySettings.antiAliasing == 8)
									{
										QualitySettings.antiAliasing = 2;
									}
								else
									{
										QualitySettings.antiAliasing = 8;
									}
							}
					}
			}
		else
			{
				if (QualitySettings.antiAliasing == 8)
					{
						QualitySettings.antiAliasing = 4;
					}
				else
					{
						if (QualitySettings.antiAliasing == 4)
							{
								QualitySettings.antiAliasing = 2;
							}
						else
							{
								if (QualitySettings.antiAliasing == 2)
									{
										QualitySettings.antiAliasing = 8;
									}
								else
									{
										QualitySettings.antiAliasing = 8;
									}
							}
					}
			}
		PlayerPrefs.SetInt("aa", QualitySettings.antiAliasing);
		refresh();
	}
	
	/// <summary>
	/// Moves the chosen index one step without wrapping; past either end it is clamped back and the
	/// back sound plays instead of the item sound. The choice is only previewed in the label until
	/// setRes applies it.
	/// </summary>
	public virtual void  toggleRes ( int dir  )  {
		if (dir > 0)
			{
				selectedRes++;
			}
		if (dir < 0)
			{
				selectedRes--;
			}
		if (selectedRes >= Screen.resolutions.Length)
			{
				selectedRes = Screen.resolutions.Length-1;
				GameManagerScript.playMenuItemBackSound();
			}
		else
			{
				if (selectedRes < 0)
					{
						selectedRes = 0;
						GameManagerScript.playMenuItemBackSound();
					}
				else
					{
						GameManagerScript.playMenuItemSound();
					}
			}
		refresh();
	}
	
	/// <summary>
	/// Applies the chosen resolution and keeps the current fullscreen state; the label is rewritten
	/// without the "*" marker that refresh adds.
	/// </summary>
	public virtual void  setRes (  )  {
		Screen.SetResolution(Screen.resolutions[selectedRes].width, Screen.resolutions[selectedRes].height, Screen.fullScreen);
		resolutionText.text = "resolution\n"+Screen.resolutions[selectedRes].width+"x"+Screen.resolutions[selectedRes].height;
		setResText();
	}
	
	/// <summary>
	/// Runs each frame in a fixed order: derive joystick clicks, run rebinding, then, unless the
	/// credits panel is open, dispatch confirm, left/right and held inputs and move the highlight.
	/// The pulse and the scroll easing run in every case.
	/// </summary>
	public virtual void  Update (  )  {
		// Clicks last one frame, so all four flags are cleared before they are derived again.
		joyClickUp = (joyClickDown = (joyClickLeft = (joyClickRight = false)));
		// Only one direction counts at a time, with X checked before Y, so a diagonal stick counts
		// as horizontal.
		if (GameManagerScript.currentControlPreset == ControlPreset.CONTROLLER)
			{
				if (Input.GetAxis("JoystickMoveX") > 0.5f)
					{
						joyClickTimer += Time.deltaTime;
					}
				else
					{
						if (Input.GetAxis("JoystickMoveX") < -0.5f)
							{
								joyClickTimer += Time.deltaTime;
							}
						else
							{
								if (Input.GetAxis("JoystickMoveY") > 0.5f)
									{
										joyClickTimer += Time.deltaTime;
									}
								else
									{
										if (Input.GetAxis("JoystickMoveY") < -0.5f)
											{
												joyClickTimer += Time.deltaTime;
											}
										else
											{
												joyClickTimer = 0;
											}
									}
							}
					}
				// A positive timer means the stick was just deflected or has been held 0.2 seconds
				// since the last click; resetting it to -0.2 spaces out the repeats.
				if (joyClickTimer > 0)
					{
						joyClickTimer = -0.2f;
						if (Input.GetAxis("JoystickMoveX") > 0.5f)
							{
								joyClickRight = true;
							}
						else
							{
								if (Input.GetAxis("JoystickMoveX") < -0.5f)
									{
										joyClickLeft = true;
									}
								else
									{
										if (Input.GetAxis("JoystickMoveY") > 0.5f)
											{
												joyClickUp = true;
											}
										else
											{
												if (Input.GetAxis("JoystickMoveY") < -0.5f)
													{
														joyClickDown = true;
													}
											}
									}
							}
					}
			}
		// While the rebind prompt is visible, releasing F1 hides it and starts a rebind in
		// InputScript.
		if (setKeysObject.activeSelf && !InputScript.IsRebinding())
			{
				if (Input.GetKeyUp(KeyCode.F1))
					{
						setKeysObject.SetActive(false);
						InputScript.StartRebind();
					}
			}
		else
			{
				// During a rebind every KeyCode value below 512 is polled each frame. If several
				// keys are released together the highest code wins, and KeyCode.None is passed
				// when none was released.
				if (InputScript.IsRebinding())
					{
						KeyCode key = KeyCode.None;
						for (int i = 0; i < 512; i++)
							{
								if (Input.GetKeyUp((KeyCode) i))
									{
										key = (KeyCode) i;
									}
							}
						// When Rebind returns false, refresh rebuilds the labels and decides again
						// whether the rebind prompt is shown.
						if (!InputScript.Rebind(key))
							{
								refresh();
							}
						controlSetTextDown.text = InputScript.nextRebindMessage;
						controlSetTextUp.text = InputScript.lastRebindMessage;
					}
			}
		// All navigation is suspended while the credits panel is open; backPressed closes it.
		if (!CreditsChip.gameObject.activeSelf)
			{
				if (InputScript.GetTriggerKeyDown() || InputScript.GetReturnKey())
					{
						string name = items[selected].name;
						// Exit needs two confirms: the first changes the label to "really exit?",
						// and any highlight change resets it through highlightChanged.
						if (name == "exit")
							{
								if (exitText.text == "exit game")
									{
										exitText.text = "really exit?";
										mainMenuScript.ScreenUI.SetText("Confirm", 3);
										GameManagerScript.playMenuItemSound();
									}
								else
									{
										Application.Quit();
									}
							}
						else
							{
								if (name == "resolution")
									{
										setRes();
									}
								else
									{
										if (name == "cuntconfig")
											{
												toggleCuntConfig();
												GameManagerScript.playMenuItemSound();
												refresh();
											}
										else
											{
												if (name == "credits")
													{
														// Opening credits switches the hint bar to back and
														// scroll; backPressed restores the entry's hints
														// through highlightChanged.
														CreditsChip.gameObject.SetActive(true);
														GameManagerScript.playPaperSound();
														mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
														mainMenuScript.ScreenUI.SetTexts("Back", "Scroll", string.Empty);
													}
											}
									}
							}
					}
				// Left and right releases, or joystick clicks, share one dispatch: stepped
				// settings move in the pressed direction, while windowed, vsync, invert and sound
				// toggle either way.
				if (InputScript.GetLeftKeyUp() || joyClickLeft)
					{
						string name = items[selected].name;
						if (name == "resolution")
							{
								toggleRes(-1);
							}
						else
							{
								if (name == "windowed")
									{
										toggleWindowedMode();
									}
								else
									{
										if (name == "vsync")
											{
												toggleVSYNC();
											}
										else
											{
												if (name == "aa")
													{
														toggleAA(-1);
													}
												else
													{
														if (name == "framelimit")
															{
																toggleFrameLimiter(-1);
															}
														else
															{
																if (name == "invert")
																	{
																		GameManagerScript.invertMousePotential();
																		GameManagerScript.playMenuItemSound();
																		refresh();
																	}
																else
																	{
																		if (name == "sound")
																			{
																				GameManagerScript.toggleSFX();
																				GameManagerScript.playMenuItemSound();
																				refresh();
																			}
																	}
															}
													}
											}
									}
							}
					}
				if (InputScript.GetRightKeyUp() || joyClickRight)
					{
						string name = items[selected].name;
						if (name == "resolution")
							{
								toggleRes(1);
							}
						else
							{
								if (name == "windowed")
									{
										toggleWindowedMode();
									}
								else
									{
										if (name == "vsync")
											{
												toggleVSYNC();
											}
										else
											{
												if (name == "aa")
													{
														toggleAA(1);
													}
												else
													{
														if (name == "framelimit")
															{
																toggleFrameLimiter(1);
															}
														else
															{
																if (name == "invert")
																	{
																		GameManagerScript.invertMousePotential();
																		GameManagerScript.playMenuItemSound();
																		refresh();
																	}
																else
																	{
																		if (name == "sound")
																			{
																				GameManagerScript.toggleSFX();
																				GameManagerScript.playMenuItemSound();
																				refresh();
																			}
																	}
															}
													}
											}
									}
							}
					}
				// Music and sensitivity react to held keys rather than releases, so they change on
				// every frame the key is down.
				if (InputScript.GetRightKey())
					{
						if (items[selected].name == "music")
							{
								GameManagerScript.gameMusic.slide(1);
								refresh();
							}
					}
				if (InputScript.GetLeftKey())
					{
						if (items[selected].name == "music")
							{
								GameManagerScript.gameMusic.slide(-1);
								refresh();
							}
					}
				// With the controller preset, stick deflection past 0.5 also adjusts these
				// continuously, besides the one-shot clicks.
				if (GameManagerScript.currentControlPreset == ControlPreset.CONTROLLER)
					{
						if (Input.GetAxis("JoystickMoveX") > 0.5f)
							{
								if (items[selected].name == "music")
									{
										GameManagerScript.gameMusic.slide(1);
										refresh();
									}
							}
						if (Input.GetAxis("JoystickMoveX") < -0.5f)
							{
								if (items[selected].name == "music")
									{
										GameManagerScript.gameMusic.slide(-1);
										refresh();
									}
							}
					}
				if (InputScript.GetRightKey())
					{
						if (items[selected].name == "sensei")
							{
								changeSensei(4*Time.deltaTime);
							}
					}
				if (InputScript.GetLeftKey())
					{
						if (items[selected].name == "sensei")
							{
								changeSensei(-4*Time.deltaTime);
							}
					}
				if (GameManagerScript.currentControlPreset == ControlPreset.CONTROLLER)
					{
						if (Input.GetAxis("JoystickMoveX") > 0.5f)
							{
								if (items[selected].name == "sensei")
									{
										changeSensei(4*Time.deltaTime);
									}
							}
						if (Input.GetAxis("JoystickMoveX") < -0.5f)
							{
								if (items[selected].name == "sensei")
									{
										changeSensei(-4*Time.deltaTime);
									}
							}
					}
				// Neither end wraps: pressing past it plays the back sound and keeps the
				// selection.
				if (InputScript.GetUpKeyUp() || joyClickUp)
					{
						if (selected > 0)
							{
								selected--;
								highlightChanged();
							}
						else
							{
								GameManagerScript.playMenuItemBackSound();
							}
					}
				if (InputScript.GetDownKeyUp() || joyClickDown)
					{
						if (selected < items.Length-1)
							{
								selected++;
								highlightChanged();
							}
						else
							{
								GameManagerScript.playMenuItemBackSound();
							}
					}
			}
		// The highlighted entry pulses between scale 0.14 and 0.15, with a period of about 1.57
		// seconds; other entries keep whatever scale they last had.
		items[selected].localScale = Vector3.one*(0.14f+0.01f*Mathf.Abs(Mathf.Cos(Time.time*2)));
		// Exponential easing: each frame closes 5 × deltaTime of the remaining gap, e.g. at 60 fps
		// about 8% of the distance to offsetTarget.
		offset += Time.deltaTime*5*(offsetTarget-offset);
	}
	
	/// <summary>
	/// Returns false when it used the back press to close the credits panel and restore the
	/// highlight's hints. Returns true when the caller should handle back itself.
	/// </summary>
	public virtual bool backPressed (  )  {
		if (CreditsChip.gameObject.activeSelf)
			{
				CreditsChip.gameObject.SetActive(false);
				GameManagerScript.playPaperSound();
				highlightChanged();
				return false;
			}
		else
			{
				return true;
			}
	}
	
	/// <summary>
	/// Resets the exit confirmation, plays the move sound, aims the scroll at the highlighted entry
	/// and sets the hint bar. Entries with a confirm action get a third hint (Exit, Set, Change,
	/// View), and a name not listed, such as "framelimit", keeps the previous hints. Does nothing
	/// while credits are open.
	/// </summary>
	public virtual void  highlightChanged (  )  {
		if (CreditsChip.gameObject.activeSelf)
			{
				return ;
			}
		exitText.text = "exit game";
		GameManagerScript.playMenuItemSound();
		// Negating the entry's local position gives the shift that would bring that entry to the
		// list's origin.
		offsetTarget = -items[selected].localPosition;
		string name = items[selected].name;
		if (name == "exit")
			{
				mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", "Sel");
				mainMenuScript.ScreenUI.SetTexts("Back", "Choose", "Exit");
			}
		else
			{
				if (name == "resolution")
					{
						mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", "Sel");
						mainMenuScript.ScreenUI.SetTexts("Back", "Choose", "Set");
					}
				else
					{
						if (name == "windowed")
							{
								mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
								mainMenuScript.ScreenUI.SetTexts("Back", "Choose", string.Empty);
							}
						else
							{
								if (name == "vsync")
									{
										mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
										mainMenuScript.ScreenUI.SetTexts("Back", "Choose", string.Empty);
									}
								else
									{
										if (name == "aa")
											{
												mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
												mainMenuScript.ScreenUI.SetTexts("Back", "Choose", string.Empty);
											}
										else
											{
												if (name == "invert")
													{
														mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
														mainMenuScript.ScreenUI.SetTexts("Back", "Choose", string.Empty);
													}
												else
													{
														if (name == "music")
															{
																mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
																mainMenuScript.ScreenUI.SetTexts("Back", "Choose", string.Empty);
															}
														else
															{
																if (name == "sound")
																	{
																		mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
																		mainMenuScript.ScreenUI.SetTexts("Back", "Choose", string.Empty);
																	}
																else
																	{
																		if (name == "cuntconfig")
																			{
																				mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", "Sel");
																				mainMenuScript.ScreenUI.SetTexts("Back", "Choose", "Change");
																			}
																		else
																			{
																				if (name == "sensei")
																					{
																						mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", string.Empty);
																						mainMenuScript.ScreenUI.SetTexts("Back", "Choose", string.Empty);
																					}
																				else
																					{
																						if (name == "credits")
																							{
																								mainMenuScript.ScreenUI.SetIcons("Bck", "Mov", "Sel");
																								mainMenuScript.ScreenUI.SetTexts("Back", "Choose", "View");
																							}
																					}
																			}
																	}
															}
													}
											}
									}
							}
					}
			}
	}
}
