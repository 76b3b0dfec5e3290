/*
 * Keeps the player's key bindings as static state and answers per-action input queries. Initialize
 * loads nine custom keys from PlayerPrefs. StartRebind and then repeated Rebind calls run a
 * nine-step capture driven by the rebinding counter, which saves the keys when it completes. Each
 * query picks its key or virtual button from GameManagerScript.currentControlPreset, and the
 * directional queries also accept the arrow keys. While rebinding is nonzero, every Get query
 * returns false, so gameplay input is muted during capture.
 */
using UnityEngine;

public class InputScript : MonoBehaviour
{
	/// <summary>
	/// Current capture step: 0 when idle, and 1 to 9 while taking the Up through Look keys in
	/// order.
	/// </summary>
	static public int rebinding = 0;
	/// <summary>
	/// Result of the last key offered to Rebind, such as "Up-&gt;W", "G Mismatch" or "I Reserved".
	/// </summary>
	static public string lastRebindMessage;
	/// <summary>
	/// Prompt for the key Rebind expects next. This and lastRebindMessage are both cleared when the
	/// ninth key is taken or Escape cancels.
	/// </summary>
	static public string nextRebindMessage;
	
	/// <summary>
	/// The nine user bindings, read only when the preset is CUSTOM. They are loaded and saved under
	/// PlayerPrefs keys that match their field names.
	/// </summary>
	static public KeyCode customKeyUp;
	static public KeyCode customKeyDown;
	static public KeyCode customKeyRight;
	static public KeyCode customKeyLeft;
	static public KeyCode customKeyJump;
	static public KeyCode customKeyFire;
	static public KeyCode customKeyRestart;
	static public KeyCode customKeyBack;
	
	static public KeyCode customKeyLook;
	
	/// <summary>
	/// Keys taken in the current rebind session, stored as ints and indexed by step 1 to 9; Rebind
	/// never writes slot 0, so it stays -1 from StartRebind. The array is allocated only in
	/// Initialize, so Initialize must run before StartRebind or Rebind.
	/// </summary>
	static private int [] bookedKeys;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	//=======================================================
	static public void Initialize ()
	{
		// Leaves any capture idle, clears both messages and allocates the duplicate table.
		rebinding = 0;
		lastRebindMessage = nextRebindMessage = string.Empty;
		bookedKeys = new int[10];
		
		// Each binding falls back to the same default that ResetCustomControls uses when nothing
		// was stored under its key.
		customKeyUp = (KeyCode)PlayerPrefs.GetInt("customKeyUp", (int)KeyCode.W);
		customKeyDown = (KeyCode)PlayerPrefs.GetInt("customKeyDown", (int)KeyCode.S);
		customKeyRight = (KeyCode)PlayerPrefs.GetInt("customKeyRight", (int)KeyCode.D);
		customKeyLeft = (KeyCode)PlayerPrefs.GetInt("customKeyLeft", (int)KeyCode.A);
		customKeyJump = (KeyCode)PlayerPrefs.GetInt("customKeyJump", (int)KeyCode.Space);
		customKeyFire = (KeyCode)PlayerPrefs.GetInt("customKeyFire", (int)KeyCode.Mouse0);
		customKeyRestart = (KeyCode)PlayerPrefs.GetInt("customKeyRestart", (int)KeyCode.R);
		customKeyBack = (KeyCode)PlayerPrefs.GetInt("customKeyBack", (int)KeyCode.Q);
		customKeyLook = (KeyCode)PlayerPrefs.GetInt("customKeyLook", (int)KeyCode.F);
	}
	
	//=======================================================
	static public void ResetCustomControls ()
	{
		// Restores the defaults and writes them to PlayerPrefs at once, so a later Initialize
		// loads the defaults too.
		customKeyUp = KeyCode.W;
		customKeyDown = KeyCode.S;
		customKeyRight = KeyCode.D;
		customKeyLeft = KeyCode.A;
		customKeyJump = KeyCode.Space;
		customKeyFire = KeyCode.Mouse0;
		customKeyRestart = KeyCode.R;
		customKeyBack = KeyCode.Q;
		customKeyLook = KeyCode.F;
		SaveCustomControls();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//=======================================================
	static public void StartRebind ()
	{
		// Clears the duplicate table so keys from an earlier session don't count as taken, then
		// starts at step 1 (Up).
		for (int i = 0; i < 10; i++) bookedKeys[i] = -1;
		rebinding = 1;
		lastRebindMessage = string.Empty;
		nextRebindMessage = "Up?";
	}
	
	//=======================================================
	static public bool IsRebinding ()
	{
		return rebinding > 0;
	}
	
	//=======================================================
	static public bool Rebind (KeyCode keycode)
	{
		// KeyCode.None returns false and leaves all state unchanged.
		if (keycode != KeyCode.None)
		{
			bool badKeyCode = false;
			
			// Keys that can never be bound. The arrow keys among them are already read by every
			// directional query, whatever the preset.
			if (keycode == KeyCode.Return) badKeyCode = true;
			if (keycode == KeyCode.F1) badKeyCode = true;
			if (keycode == KeyCode.UpArrow) badKeyCode = true;
			if (keycode == KeyCode.DownArrow) badKeyCode = true;
			if (keycode == KeyCode.RightArrow) badKeyCode = true;
			if (keycode == KeyCode.LeftArrow) badKeyCode = true;
			
			if (keycode == KeyCode.Plus) badKeyCode = true;
			if (keycode == KeyCode.Minus) badKeyCode = true;
			
			if (keycode == KeyCode.KeypadPlus) badKeyCode = true;
			if (keycode == KeyCode.KeypadMinus) badKeyCode = true;
			
			if (keycode == KeyCode.I) badKeyCode = true;
			if (keycode == KeyCode.C) badKeyCode = true;
			
			if (keycode == KeyCode.Quote) badKeyCode = true;
			if (keycode == KeyCode.Semicolon) badKeyCode = true;
			if (keycode == KeyCode.LeftBracket) badKeyCode = true;
			if (keycode == KeyCode.RightBracket) badKeyCode = true;
			
			if (badKeyCode == true)
			{
				lastRebindMessage = string.Empty + keycode + " Reserved";
				return false;
			}
			
			// Refuses a key already taken earlier in this session, so no two of the nine actions
			// share a key. Only keys from the current session are checked.
			for (int i = 0; i < 10; i++)
				if (bookedKeys[i] == (int)keycode)
			{
				lastRebindMessage = string.Empty + keycode + " Mismatch";
				return false;
			}
			
			// Escape cancels the capture. The preset switches to WASD and is saved under
			// "inputconfig", all custom keys go back to their defaults and are saved, and
			// rebinding returns to 0, which discards the keys taken so far.
			if (keycode == KeyCode.Escape)
			{
				GameManagerScript.currentControlPreset = ControlPreset.WASD;
				PlayerPrefs.SetInt("inputconfig", (int)GameManagerScript.currentControlPreset);
				lastRebindMessage = string.Empty;
				nextRebindMessage = string.Empty;
				ResetCustomControls();
				rebinding = 0;
				return false;
			}
			
			// Stores the key for the current step and updates both messages. Step 9 (Look) clears
			// them, since no key follows.
			switch (rebinding)
			{
			case 1:
				customKeyUp = keycode;
				lastRebindMessage = "Up->" + keycode;
				nextRebindMessage = "Down?";
				break;
			case 2:
				customKeyDown = keycode;
				lastRebindMessage = "Down->" + keycode;
				nextRebindMessage = "Right?";
				break;
			case 3:
				customKeyRight = keycode;
				lastRebindMessage = "Right->" + keycode;
				nextRebindMessage = "Left?";
				break;
			case 4:
				customKeyLeft = keycode;
				lastRebindMessage = "Left->" + keycode;
				nextRebindMessage = "Jump?";
				break;
			case 5:
				customKeyJump = keycode;
				lastRebindMessage = "Jump->" + keycode;
				nextRebindMessage = "Trigger?";
				break;
			case 6:
				customKeyFire = keycode;
				lastRebindMessage = "Trigger->" + keycode;
				nextRebindMessage = "Restart?";
				break;
			case 7:
				customKeyRestart = keycode;
				lastRebindMessage = "Restart->" + keycode;
				nextRebindMessage = "Back?";
				break;
			case 8:
				customKeyBack = keycode;
				lastRebindMessage = "Back->" + keycode;
				nextRebindMessage = "Look?";
				break;
			case 9:
				customKeyLook = keycode;
				lastRebindMessage = string.Empty;
				nextRebindMessage = string.Empty;
				break;
			}
			
			// Records the key at its step index for the duplicate check, then advances; steps 1 to
			// 8 return true. Example: at step 9, pressing L binds Look to L and rebinding becomes
			// 10, so all nine keys are saved, rebinding drops to 0 and the call returns false.
			bookedKeys[rebinding] = (int)keycode;
			rebinding ++;
			if (rebinding == 10)
			{
				SaveCustomControls();
				rebinding = 0;
				return false;
			}
			
			return true;
		}
		return false;
	}
	
	//=======================================================
	static public void SaveCustomControls ()
	{
		// Writes all nine bindings as ints. Called when a capture completes and from
		// ResetCustomControls.
		PlayerPrefs.SetInt("customKeyUp", (int)customKeyUp);
		PlayerPrefs.SetInt("customKeyDown", (int)customKeyDown);
		PlayerPrefs.SetInt("customKeyRight", (int)customKeyRight);
		PlayerPrefs.SetInt("customKeyLeft", (int)customKeyLeft);
		PlayerPrefs.SetInt("customKeyJump", (int)customKeyJump);
		PlayerPrefs.SetInt("customKeyFire", (int)customKeyFire);
		PlayerPrefs.SetInt("customKeyRestart", (int)customKeyRestart);
		PlayerPrefs.SetInt("customKeyBack", (int)customKeyBack);
		PlayerPrefs.SetInt("customKeyLook", (int)customKeyLook);
	}
	
	//=======================================================
	static public KeyCode __getLeftKey()
	{
		// Left is A for CONTROLLER and WASD, Q for AZERTY, Keypad4 for LEFTY, the custom key for
		// CUSTOM and LeftArrow for any other preset. These resolvers don't check rebinding; the
		// Get queries do.
		KeyCode a = 0;
		switch (GameManagerScript.currentControlPreset)
		{
		case ControlPreset.CONTROLLER:
		case ControlPreset.WASD:
			a = KeyCode.A;
			break;
		case ControlPreset.AZERTY:
			a = KeyCode.Q;
			break;
		case ControlPreset.LEFTY:
			a = KeyCode.Keypad4;
			break;
		case ControlPreset.CUSTOM:
			a = customKeyLeft;
			break;
		default:
			a = KeyCode.LeftArrow;
			break;
		}
		return a;
	}
	
	//=======================================================
	static public KeyCode __getRightKey()
	{
		// Same scheme as Left, but AZERTY shares D with WASD.
		KeyCode a = 0;
		switch (GameManagerScript.currentControlPreset)
		{
		case ControlPreset.CONTROLLER:
		case ControlPreset.WASD:
		case ControlPreset.AZERTY:
			a = KeyCode.D;
			break;
		case ControlPreset.LEFTY:
			a = KeyCode.Keypad6;
			break;
		case ControlPreset.CUSTOM:
			a = customKeyRight;
			break;
		default:
			a = KeyCode.RightArrow;
			break;
		}
		return a;
	}
	
	//=======================================================
	static public KeyCode __getUpKey()
	{
		// AZERTY maps Up to Z; the other presets follow the Left pattern.
		KeyCode a = 0;
		switch (GameManagerScript.currentControlPreset)
		{
		case ControlPreset.CONTROLLER:
		case ControlPreset.WASD:
			a = KeyCode.W;
			break;
		case ControlPreset.AZERTY:
			a = KeyCode.Z;
			break;
		case ControlPreset.LEFTY:
			a = KeyCode.Keypad8;
			break;
		case ControlPreset.CUSTOM:
			a = customKeyUp;
			break;
		default:
			a = KeyCode.UpArrow;
			break;
		}
		return a;
	}
	
	//=======================================================
	static public KeyCode __getDownKey()
	{
		// LEFTY uses Keypad5 for Down, between Keypad4 and Keypad6.
		KeyCode a = 0;
		switch (GameManagerScript.currentControlPreset)
		{
		case ControlPreset.CONTROLLER:
		case ControlPreset.WASD:
		case ControlPreset.AZERTY:
			a = KeyCode.S;
			break;
		case ControlPreset.LEFTY:
			a = KeyCode.Keypad5;
			break;
		case ControlPreset.CUSTOM:
			a = customKeyDown;
			break;
		default:
			a = KeyCode.DownArrow;
			break;
		}
		return a;
	}
	
	//=======================================================
	static public bool GetUpKeyUp()
	{
		// Tests the preset key first and then UpArrow, so the arrow works in every preset.
		// Example: under AZERTY, releasing either Z or UpArrow returns true on that frame.
		if (rebinding == 0)
		{
			bool a = Input.GetKeyUp(__getUpKey());
			if (a == false) a = Input.GetKeyUp(KeyCode.UpArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetLeftKeyUp()
	{
		// Same release test for Left, with LeftArrow as the fallback.
		if (rebinding == 0)
		{
			bool a = Input.GetKeyUp(__getLeftKey());
			if (a == false) a = Input.GetKeyUp(KeyCode.LeftArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetUpKey()
	{
		// Held variant: true on every frame the key is down, not only on the release frame.
		if (rebinding == 0)
		{
			bool a = Input.GetKey(__getUpKey());
			if (a == false) a = Input.GetKey(KeyCode.UpArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetLeftKey()
	{
		if (rebinding == 0)
		{
			bool a = Input.GetKey(__getLeftKey());
			if (a == false) a = Input.GetKey(KeyCode.LeftArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetRightKeyUp()
	{
		if (rebinding == 0)
		{
			bool a = Input.GetKeyUp(__getRightKey());
			if (a == false) a = Input.GetKeyUp(KeyCode.RightArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetDownKeyUp()
	{
		if (rebinding == 0)
		{
			bool a = Input.GetKeyUp(__getDownKey());
			if (a == false) a = Input.GetKeyUp(KeyCode.DownArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetRightKey()
	{
		if (rebinding == 0)
		{
			bool a = Input.GetKey(__getRightKey());
			if (a == false) a = Input.GetKey(KeyCode.RightArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetDownKey()
	{
		if (rebinding == 0)
		{
			bool a = Input.GetKey(__getDownKey());
			if (a == false) a = Input.GetKey(KeyCode.DownArrow);
			return a;
		}
		return false;
	}
	
	//=======================================================
	static public bool GetRestartKeyUp()
	{
		// CONTROLLER, WASD, AZERTY and any unlisted preset read the "Restart" virtual button,
		// whose keys come from the Input Manager. LEFTY uses Keypad9, and CUSTOM reads only its
		// bound key.
		bool a = false;
		if (rebinding == 0)
		{
			switch (GameManagerScript.currentControlPreset)
			{
			case ControlPreset.CONTROLLER:
			case ControlPreset.WASD:
			case ControlPreset.AZERTY:
				a = Input.GetButtonUp("Restart");
				break;
			case ControlPreset.LEFTY:
				a = Input.GetKeyUp(KeyCode.Keypad9);
				break;
			case ControlPreset.CUSTOM:
				a = Input.GetKeyUp(customKeyRestart);
				break;
			default:
				a = Input.GetButtonUp("Restart");
				break;
			}
		}
		return a;
	}
	
	//=======================================================
	static public bool GetBackKeyUp()
	{
		// Escape also counts as Back for AZERTY, LEFTY and CUSTOM; CONTROLLER, WASD and unlisted
		// presets use the "Back" virtual button instead.
		bool a = false;
		if (rebinding == 0)
		{
			switch (GameManagerScript.currentControlPreset)
			{
			case ControlPreset.CONTROLLER:
			case ControlPreset.WASD:
				a = Input.GetButtonUp("Back");
				break;
			case ControlPreset.AZERTY:
				a = Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.Escape);
				break;
			case ControlPreset.LEFTY:
				a = Input.GetKeyUp(KeyCode.Keypad7) || Input.GetKeyUp(KeyCode.Escape);
				break;
			case ControlPreset.CUSTOM:
				a = Input.GetKeyUp(customKeyBack) || Input.GetKeyUp(KeyCode.Escape);
				break;
			default:
				a = Input.GetButtonUp("Back");
				break;
			}
		}
		return a;
	}
	
	//=======================================================
	static public bool GetBackKeyDown()
	{
		// Press-frame counterpart of GetBackKeyUp, except that Escape isn't accepted here.
		bool a = false;
		if (rebinding == 0)
		{
			switch (GameManagerScript.currentControlPreset)
			{
			case ControlPreset.CONTROLLER:
			case ControlPreset.WASD:
				a = Input.GetButtonDown("Back");
				break;
			case ControlPreset.AZERTY:
				a = Input.GetKeyDown(KeyCode.A);
				break;
			case ControlPreset.LEFTY:
				a = Input.GetKeyDown(KeyCode.Keypad7);
				break;
			case ControlPreset.CUSTOM:
				a = Input.GetKeyDown(customKeyBack);
				break;
			default:
				a = Input.GetButtonDown("Back");
				break;
			}
		}
		return a;
	}
	
	//=======================================================
	static public bool GetJumpKey()
	{
		// Held test. CONTROLLER, WASD and AZERTY also accept the right mouse button, LEFTY accepts
		// several right-hand keys, and CUSTOM accepts only its bound key.
		bool a = false;
		if (rebinding == 0)
		{
			switch (GameManagerScript.currentControlPreset)
			{
			case ControlPreset.CONTROLLER:
			case ControlPreset.WASD:
			case ControlPreset.AZERTY:
				a = Input.GetButton("Jump") || Input.GetKey(KeyCode.Mouse1);
				break;
			case ControlPreset.LEFTY:
				a = Input.GetKey(KeyCode.Mouse1) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.Keypad0) || Input.GetKey(KeyCode.RightControl);
				break;
			case ControlPreset.CUSTOM:
				a = Input.GetKey(customKeyJump);
				break;
			default:
				a = Input.GetButton("Jump");
				break;
			}
		}
		return a;
	}
	
	//=======================================================
	static public bool GetTriggerKeyDown()
	{
		// Press-frame test. The left mouse button fires in every named preset except CUSTOM, which
		// uses only its bound key.
		bool a = false;
		if (rebinding == 0)
		{
			switch (GameManagerScript.currentControlPreset)
			{
			case ControlPreset.CONTROLLER:
			case ControlPreset.WASD:
			case ControlPreset.AZERTY:
			case ControlPreset.LEFTY:
				a = Input.GetButtonDown("Trigger") || Input.GetKeyDown(KeyCode.Mouse0);
				break;
			case ControlPreset.CUSTOM:
				a = Input.GetKeyDown(customKeyFire);
				break;
			default:
				a = Input.GetButtonDown("Trigger");
				break;
			}
		}
		return a;
	}
	
	//=======================================================
	static public bool GetReturnKey()
	{
		// True on the frame Return is released, whatever the preset; Rebind refuses Return as a
		// binding.
		if (rebinding == 0)
		{
			return Input.GetKeyUp(KeyCode.Return);
		}
		return false;
	}
	
	//=======================================================
	static public bool GetLookKeyUp()
	{
		// CUSTOM reads its bound key, and every other preset uses the "Look" virtual button.
		bool a = false;
		if (rebinding == 0)
		{
			switch (GameManagerScript.currentControlPreset)
			{
			case ControlPreset.CONTROLLER:
			case ControlPreset.WASD:
			case ControlPreset.AZERTY:
			case ControlPreset.LEFTY:
				a = Input.GetButtonUp("Look");
				break;
			case ControlPreset.CUSTOM:
				a = Input.GetKeyUp(customKeyLook);
				break;
			default:
				a = Input.GetButtonUp("Look");
				break;
			}
		}
		return a;
	}
}
