/*
 * Fills a level's score card with three check marks from a bit field, a time kept in hundredths of
 * a second, and a world-record line. The record line stays empty unless
 * GameManagerScript.IsSteamEnabled returns true. Awake finds the children by name, so it must run
 * before any load method.
 */
using System;
using UnityEngine;

[Serializable]
public class ScorecardScript : MonoBehaviour {
	public virtual void  Main () {
	}
	
	private GameObject CheckNormal;
	private GameObject CheckHard;
	private GameObject CheckSpecial;
	private TextMesh Timer;
	private TextMesh WR;
	private bool worldRecordLoaded;
	
	public virtual void  setText ( string text  )  {
		Timer.text = text;
	}
	
	public virtual void  loadForLevel ( string s  )  {
		int time = GameManagerScript.getTimeForLevel(s);
		int data = GameManagerScript.getDataForLevel(s);
		loadForDataAndTime(data, time, -1);
	}
	
	public virtual void  loadForDataAndTime ( int data, int time, int wr  )  {
		CheckNormal.SetActive(false);
		CheckHard.SetActive(false);
		CheckSpecial.SetActive(false);
		// Bit 1 shows the normal check, bit 2 the hard one and bit 4 the special one; e.g. data 5
		// shows normal and special.
		if ((data&1) == 1)
			{
				CheckNormal.SetActive(true);
			}
		if ((data&2) == 2)
			{
				CheckHard.SetActive(true);
			}
		if ((data&4) == 4)
			{
				CheckSpecial.SetActive(true);
			}
		// Times of 99999 or more mean no recorded time; otherwise 1234 is shown as "12.34s".
		if (time < 99999)
			{
				Timer.text = string.Empty+(time/100f).ToString("0.00")+"s";
			}
		else
			{
				Timer.text = "- / -";
			}
		// Shows the placeholder only until loadWorldRecord succeeds, so a loaded record survives
		// later loads.
		if (!worldRecordLoaded)
			{
				WR.text = "WR\n- / -";
			}
		if (!GameManagerScript.IsSteamEnabled())
			{
				WR.text = string.Empty;
			}
	}
	
	public virtual void  loadWorldRecord (  )  {
		if (worldRecordLoaded)
			{
				return ;
			}
		int wr = GameManagerScript.getLBWorldRecord();
		// A negative result leaves worldRecordLoaded false, so the next call asks again.
		if (wr > -1)
			{
				worldRecordLoaded = true;
				WR.text = "WR\n"+(wr/100f).ToString("0.00")+"s";
			}
		else
			{
				WR.text = "WR\n- / -";
			}
		if (!GameManagerScript.IsSteamEnabled())
			{
				WR.text = string.Empty;
			}
	}
	
	public virtual void  loadForOpenDataAndTime ( bool normal, bool hard, bool special, int time  )  {
		// Packs the flags into the bits loadForDataAndTime tests, e.g. normal and hard give 3.
		loadForDataAndTime((!normal ? 0 : 1)+(!hard ? 0 : 2)+(!special ? 0 : 4), time, 0);
	}
	
	public virtual void  loadForText ( string text  )  {
		CheckNormal.SetActive(false);
		CheckHard.SetActive(false);
		CheckSpecial.SetActive(false);
		Timer.text = text;
		Debug.Log("order"+CheckNormal.activeSelf+" , "+CheckHard.activeSelf+" , "+CheckSpecial.activeSelf);
		Debug.Log("order"+CheckNormal.activeInHierarchy+" , "+CheckHard.activeInHierarchy+" , "+CheckSpecial.activeInHierarchy);
	}
	
	public virtual void  Awake (  )  {
		CheckNormal = transform.Find("CheckNormal").gameObject;
		CheckHard = transform.Find("CheckHard").gameObject;
		CheckSpecial = transform.Find("CheckSpecial").gameObject;
		Timer = transform.Find("Timer").GetComponent("TextMesh") as TextMesh;
		WR = transform.Find("WR").GetComponent("TextMesh") as TextMesh;
	}
	
	public virtual void  Update (  )  {
	}
}
