/*
 * Plays a timed three-phase intro (company logo, publisher logo, then a text card) and then loads
 * the "mainmenu" level. Start finds the scene objects by name, sizes both logos to the screen and
 * sets their starting alphas. Update uses one timer to drive the alpha fades of the overlay quads
 * and GUI elements, and it resets the timer at each phase change. Releasing any of several buttons
 * calls Finish early, which hides everything, shows the loading object and switches levels.
 */
using UnityEngine;

public class IntroTitleScript : MonoBehaviour
{
	/// <summary>
	/// Seconds since the current phase began; each phase change resets it to 0.
	/// </summary>
	float timer;
	int index = -1;
	/// <summary>
	/// 1 is the company logo, 2 the publisher logo and 3 the text card.
	/// </summary>
	int phase = 1;
	
	Transform blackness;
	Transform purpleness;
	
	GameObject loading;
	
	GUITexture companyName;
	GUITexture publisherName;
	
	GUIText bigGUIText;
	GUIText smallGUIText;
	
	void Start ()
	{
		timer = 0;
		index = -1;
		
		// Both texts start fully transparent; Update fades them in during phase 3.
		bigGUIText = transform.Find("BigText").guiText;
		smallGUIText = bigGUIText.gameObject.transform.Find("SmallText").guiText;
		
		Color tempcolor = bigGUIText.color;
		tempcolor.a = 0;
		bigGUIText.color = tempcolor;
		tempcolor = smallGUIText.color;
		tempcolor.a = 0;
		smallGUIText.color = tempcolor;
		
		companyName = GameObject.Find("CompanyNameImage").transform.guiTexture;
		publisherName = GameObject.Find("PublisherNameImage").transform.guiTexture;
		
		// Each logo gets a width of at most 1024 px (1440 for the publisher) or 80% of the screen
		// width, and keeps its aspect ratio. Example: an 800 px screen gives 640, so a 512x256
		// inset becomes 640x320.
		float orig_aspect = companyName.pixelInset.width / companyName.pixelInset.height;
		Rect temprect = companyName.pixelInset;
		temprect.width = Mathf.Min(1024, Screen.width * 0.8f);
		temprect.height = temprect.width / orig_aspect;
		temprect.center = new Vector2(0.5f, 0.5f);
		companyName.pixelInset = temprect;
		
		orig_aspect = publisherName.pixelInset.width / publisherName.pixelInset.height;
		temprect = publisherName.pixelInset;
		temprect.width = Mathf.Min(1440, Screen.width * 0.8f);
		temprect.height = temprect.width / orig_aspect;
		temprect.center = new Vector2(0.5f, 0.5f);
		publisherName.pixelInset = temprect;
		
		loading = GameObject.Find("Loading");
		loading.SetActive(false);
		
		blackness = GameObject.Find("blackness").transform;
		purpleness = GameObject.Find("purpleness").transform;
		purpleness.renderer.material.color = new Color(157.0f / 255, 214.0f / 255, 210.0f / 255);
		
		// Blackness and purpleness start opaque, so the intro opens on black, and both logos start
		// invisible.
		int tempint = 1;
		tempcolor = blackness.renderer.material.color;
		tempcolor.a = tempint;
		blackness.renderer.material.color = tempcolor;
		
		tempint = 1;
		tempcolor = purpleness.renderer.material.color;
		tempcolor.a = tempint;
		purpleness.renderer.material.color = tempcolor;
		
		tempint = 0;
		tempcolor = publisherName.color;
		tempcolor.a = tempint;
		publisherName.color = tempcolor;
		
		tempint = 0;
		tempcolor = companyName.color;
		tempcolor.a = tempint;
		companyName.color = tempcolor;
		
		GameManagerScript.gameMusic.attemptChangeTrack("menu");
	}
	
	void Update ()
	{
		//Intro 1
		//"company name"
		if (phase == 1)
		{
			//fade in logo
			if (timer < 5)
			{
				// Phase 1: black fades out over 0-2 s and the logo fades in over 1.75-2.75 s.
				// After holding, the logo fades out over 5.1-6.1 s and black returns over 6-8 s.
				// After 8 s, phase 2 begins.
				float tempfloat = 1 - Mathf.Clamp(timer, 0, 2) / 2;
				Color tempcolor = blackness.renderer.material.color;
				tempcolor.a = tempfloat;
				blackness.renderer.material.color = tempcolor;
				
				tempfloat = Mathf.Clamp(timer - 1.75f, 0, 1);
				tempcolor = companyName.color;
				tempcolor.a = tempfloat;
				companyName.color = tempcolor;
			}
			//fade out logo
			else
			{
				float tempfloat = Mathf.Clamp(timer - 6, 0, 2) / 2;
				Color tempcolor = blackness.renderer.material.color;
				tempcolor.a = tempfloat;
				blackness.renderer.material.color = tempcolor;
				
				tempfloat = 1 - Mathf.Clamp(timer - 5.1f, 0, 1);
				tempcolor = companyName.color;
				tempcolor.a = tempfloat;
				companyName.color = tempcolor;
			}
			
			if (timer > 8)
			{
				timer = 0;
				phase = 2;
			}
		}
		//Intro 2
		//"publisher"
		else if (phase == 2)
		{
			//fade in logo
			if (timer < 5)
			{
				// Same timeline as phase 1, applied to the publisher logo.
				float tempfloat = 1 - Mathf.Clamp(timer, 0, 2) / 2;
				Color tempcolor = blackness.renderer.material.color;
				tempcolor.a = tempfloat;
				blackness.renderer.material.color = tempcolor;
				
				tempfloat = Mathf.Clamp(timer - 1.75f, 0, 1);
				tempcolor = publisherName.color;
				tempcolor.a = tempfloat;
				publisherName.color = tempcolor;
			}
			//fade out logo
			else
			{
				float tempfloat = Mathf.Clamp(timer - 6, 0, 2) / 2;
				Color tempcolor = blackness.renderer.material.color;
				tempcolor.a = tempfloat;
				blackness.renderer.material.color = tempcolor;
				
				tempfloat = 1 - Mathf.Clamp(timer - 5.1f, 0, 1);
				tempcolor = publisherName.color;
				tempcolor.a = tempfloat;
				publisherName.color = tempcolor;
			}
			
			if (timer > 8)
			{
				timer = 0;
				phase = 3;
				
				// Hides purpleness while blackness is fully opaque, so the change can't be seen.
				int tempint = 0;
				Color tempcolor = purpleness.renderer.material.color;
				tempcolor.a = tempint;
				purpleness.renderer.material.color = tempcolor;
			}
		}
		//Intro3
		//Purple text
		else if (phase == 3)
		{
			//fade in text
			if (timer < 7)
			{
				// Phase 3: black fades out over 0-2 s, the big text fades in over 2.5-3.5 s and
				// the small text over 3-4 s. After 7 s the small text fades out over 7-8 s, the
				// big text over 7.3-8.3 s and black returns over 8-10 s, then Finish runs.
				float tempfloat = 1 - Mathf.Clamp(timer, 0, 2) / 2;
				Color tempcolor = blackness.renderer.material.color;
				tempcolor.a = tempfloat;
				blackness.renderer.material.color = tempcolor;
				
				tempfloat = Mathf.Clamp(timer - 2.5f, 0, 1);
				tempcolor = bigGUIText.color;
				tempcolor.a = tempfloat;
				bigGUIText.color = tempcolor;
				
				tempfloat = Mathf.Clamp(timer - 3, 0, 1);
				tempcolor = smallGUIText.color;
				tempcolor.a = tempfloat;
				smallGUIText.color = tempcolor;
			}
			//fade out text
			else
			{
				float tempfloat = Mathf.Clamp(timer - 8, 0, 2) / 2;
				Color tempcolor = blackness.renderer.material.color;
				tempcolor.a = tempfloat;
				blackness.renderer.material.color = tempcolor;
				
				tempfloat = 1 - Mathf.Clamp(timer - 7.3f, 0, 1);
				tempcolor = bigGUIText.color;
				tempcolor.a = tempfloat;
				bigGUIText.color = tempcolor;
				
				tempfloat = 1 - Mathf.Clamp(timer - 7, 0, 1);
				tempcolor = smallGUIText.color;
				tempcolor.a = tempfloat;
				smallGUIText.color = tempcolor;
			}
			
			if (timer > 10)
			{
				Finish();
			}
		}
		
		// The timer advances after the phase checks, so the first frame of each phase runs with
		// the timer at 0.
		timer += Time.deltaTime;
		
		// Releasing any of these six virtual buttons skips the rest of the intro.
		if (Input.GetButtonUp("Back") || Input.GetButtonUp("Trigger") || Input.GetButtonUp("Restart") || Input.GetButtonUp("Jump") || Input.GetButtonUp("Backward") || Input.GetButtonUp("Forward"))
		{
			Finish();
		}
	}
	
	public void Finish ()
	{
		// Leaves the screen black with every logo and text hidden before showing the loading
		// object and switching levels.
		Color tempcolor;
		int tempint = 0;
		tempcolor = bigGUIText.color;
		tempcolor.a = tempint;
		bigGUIText.color = tempcolor;
		tempcolor = smallGUIText.color;
		tempcolor.a = tempint;
		smallGUIText.color = tempcolor;
		tempcolor = publisherName.color;
		tempcolor.a = tempint;
		publisherName.color = tempcolor;
		tempcolor = companyName.color;
		tempcolor.a = tempint;
		companyName.color = tempcolor;
		tempint = 1;
		tempcolor = blackness.renderer.material.color;
		tempcolor.a = tempint;
		blackness.renderer.material.color = tempcolor;
		
		loading.SetActive(true);
		
		GameManagerScript.toWorldMenu = true;
		
		Application.LoadLevel("mainmenu");
	}
}
