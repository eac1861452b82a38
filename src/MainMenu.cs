/*
 * Drives the driver-selection menu. Awake builds the driver roster. Start loads the saved stats
 * and chosen driver id from PlayerPrefs and finds that driver's list position. MenuUpdate redraws
 * the screen for the position in driverMenuPos: it unlocks drivers whose goals are met, copies an
 * unlocked driver's stats into the fields, and writes everything back to PlayerPrefs. Other
 * scripts such as menubutton change driverMenuPos and then call MenuUpdate. Each text mesh has a
 * Shd twin that is set to the same value.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections.Generic;

/// <summary>
/// Describes one selectable driver: its stat values, its menu texts and whether it is still locked.
/// id keys both the saved driver choice and the art array, and need not match the driver's list
/// position.
/// </summary>
public class DriverInfo
{
	public int id;
	public string Name;
	public bool Locked;
	public string UnlockText;
	public string AbilityText;

	public int CrashBonus;
	public int CrashDamage;
	public float RoadDamage;
	public float Speed;
}

public class MainMenu : MonoBehaviour {

	public Texture2D driverLocked;
	/// <summary>
	/// Indexed by DriverInfo.id, not by list position, so it needs an entry for every id in
	/// Drivers.
	/// </summary>
	public Texture2D[] driverArt = new Texture2D[10];

	public TextMesh txLocalHighValue;
	public TextMesh txLocalHighValueShd;
	public TextMesh txDriverNameValue;
	public TextMesh txDriverAbility;
	public TextMesh txDriverAbilityValue;
	public TextMesh txDriverNameValueShd;
	public TextMesh txDriverAbilityShd;
	public TextMesh txDriverAbilityValueShd;

	public TextMesh txLocked;
	public TextMesh txLockedShd;
	public TextMesh txSTART;
	public TextMesh txSTARTShd;
	public GameObject btnStart;
	public GameObject playerArt;

	/// <summary>
	/// Stats of the currently chosen unlocked driver; MenuUpdate saves them to PlayerPrefs on each
	/// call.
	/// </summary>
	[HideInInspector] public int crashBonus;
	[HideInInspector] public int crashDamage;
	[HideInInspector] public float roadDamage;
	[HideInInspector] public float speed;

	[HideInInspector] public int dailyHighScore;
	[HideInInspector] public int highScore;
	[HideInInspector] public int statGamesPlayed;
	[HideInInspector] public int statCrashCount;
	[HideInInspector] public int statSwitchCount;
	[HideInInspector] public int driver;
	/// <summary>
	/// Position in Drivers now on screen. This differs from driver, which holds the chosen driver's
	/// id.
	/// </summary>
	[HideInInspector] public int driverMenuPos;
	
	[HideInInspector] public List<DriverInfo> Drivers;

	void Awake()
	{
		// Built in Awake so the list exists before Start runs and before menubutton reads
		// Drivers.Count. The list order is MAX, RAVEN, CONNOR, ALICE, but the ids are 0, 1, 3, 2,
		// so position and id differ for the last two.
		Drivers = new List<DriverInfo> ();
		int index = 0;

		Drivers.Add(new DriverInfo());
		Drivers[index].id = 0;
		Drivers[index].Name = "MAX";
		Drivers[index].CrashBonus = 20;
		Drivers[index].CrashDamage = 40;
		Drivers[index].RoadDamage = 2f;
		Drivers[index].Speed = 20f;
		Drivers[index].UnlockText = "";
		// These texts are never displayed: the entry is unlocked, and MenuUpdate shows no ability
		// line at position 0.
		Drivers[index].AbilityText = "";
		Drivers[index].Locked = false;
		index++;

		Drivers.Add(new DriverInfo());
		Drivers[index].id = 1;
		Drivers[index].Name = "RAVEN";
		Drivers[index].CrashBonus = 20;
		Drivers[index].CrashDamage = 40;
		Drivers[index].RoadDamage = 1.7f;
		Drivers[index].Speed = 20f;

		Drivers[index].UnlockText = "Play once!";
		Drivers[index].AbilityText = "Partially decrease\nroad damage";

		// Starts locked on every run. MenuUpdate clears the flag only while this driver is on
		// screen and its goal is met.
		Drivers[index].Locked = true;
		index++;

		Drivers.Add(new DriverInfo());
		Drivers[index].id = 3;
		Drivers[index].Name = "CONNOR";
		Drivers[index].CrashBonus = 25;
		Drivers[index].CrashDamage = 40;
		Drivers[index].RoadDamage = 2f;
		Drivers[index].Speed = 20f;

		Drivers[index].UnlockText = "Crash 20 times";
		Drivers[index].AbilityText = "Partially increase\ncrash bonus";

		Drivers[index].Locked = true;
		index++;

		Drivers.Add(new DriverInfo());
		Drivers[index].id = 2;
		Drivers[index].Name = "ALICE";
		Drivers[index].CrashBonus = 20;
		Drivers[index].CrashDamage = 40;
		Drivers[index].RoadDamage = 2f;
		Drivers[index].Speed = 23f;

		Drivers[index].UnlockText = "Switch car 30 times";
		Drivers[index].AbilityText = "Partially increase\nsteering speed";

		Drivers[index].Locked = true;
		index++;
	}

	void Start()
	{
		crashBonus = PlayerPrefs.GetInt("crashBonus");
		crashDamage = PlayerPrefs.GetInt("crashDamage");
		roadDamage = PlayerPrefs.GetFloat("roadDamage");
		speed = PlayerPrefs.GetFloat("speed");

		dailyHighScore = PlayerPrefs.GetInt("dailyHighScore");
		highScore = PlayerPrefs.GetInt("highScore");
		statGamesPlayed = PlayerPrefs.GetInt("statGamesPlayed");
		statCrashCount = PlayerPrefs.GetInt("statCrashCount");
		statSwitchCount = PlayerPrefs.GetInt("statSwitchCount");
		driver = PlayerPrefs.GetInt("driver");
	
		// Maps the saved id to a list position; for example, saved id 2 (ALICE) gives position 3.
		// An id not in the list falls back to position 0.
		driverMenuPos = Drivers.FindIndex(d => d.id == driver);
		if (driverMenuPos < 0)
			driverMenuPos = 0;
		// Draws the first screen. If that driver is unlocked, this also rewrites the saved stats
		// with its values.
		MenuUpdate ();
	}

	public void MenuUpdate()
	{
		// Cleared first so that a progress suffix appears only when a goal check below writes one
		// for a still-locked driver.
		txDriverAbilityValue.text = "";
		txDriverAbilityValueShd.text = "";

		// Each goal check runs only for the driver on screen, so a driver's lock is re-evaluated
		// whenever it is browsed to. Thresholds sit one below the goal: for example, > 29 means 30
		// switches or more.
		if ( Drivers[driverMenuPos].id == 1 && statGamesPlayed > 0)
		{
			Drivers[driverMenuPos].Locked = false;
		}
		if ( Drivers[driverMenuPos].id == 2 ) 
		{
			if (statSwitchCount > 29)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (" + statSwitchCount + "/30)";
				txDriverAbilityValueShd.text = " (" + statSwitchCount + "/30)";}
		}
		if ( Drivers[driverMenuPos].id == 3 ) 
		{
			if (statCrashCount > 19)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (" + statCrashCount + "/20)";
				txDriverAbilityValueShd.text = " (" + statCrashCount + "/20)";}
		}
		if ( Drivers[driverMenuPos].id == 4 ) 
		{
			if (statGamesPlayed > 99)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (" + statGamesPlayed + "/100)";
				txDriverAbilityValueShd.text = " (" + statGamesPlayed + "/100)";}
		}
		if ( Drivers[driverMenuPos].id == 5 ) 
		{
			if (highScore > 499)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (yours " + highScore + ")";
				txDriverAbilityValueShd.text = " (yours " + highScore + ")";}
		}
		if ( Drivers[driverMenuPos].id == 6 ) 
		{
			if (statGamesPlayed > 499)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (" + statGamesPlayed + "/500)";
				txDriverAbilityValueShd.text = " (" + statGamesPlayed + "/500)";}
		}
		if ( Drivers[driverMenuPos].id == 7 ) 
		{
			if (statSwitchCount > 299)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (" + statSwitchCount + "/300)";
				txDriverAbilityValueShd.text = " (" + statSwitchCount + "/300)";}
		}
		if ( Drivers[driverMenuPos].id == 8 ) 
		{
			if (statCrashCount > 499)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (" + statCrashCount + "/500)";
				txDriverAbilityValueShd.text = " (" + statCrashCount + "/500)";}
		}
		if ( Drivers[driverMenuPos].id == 9 ) 
		{
			if (highScore > 4999)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (yours " + highScore + ")";
				txDriverAbilityValueShd.text = " (yours " + highScore + ")";}
		}
		if ( Drivers[driverMenuPos].id == 10 ) 
		{
			if (statGamesPlayed > 999)
			{
				Drivers[driverMenuPos].Locked = false;
			} else {txDriverAbilityValue.text = " (" + statGamesPlayed + "/1000)";
				txDriverAbilityValueShd.text = " (" + statGamesPlayed + "/1000)";}
		}
			

		txLocalHighValue.text = highScore.ToString();
		txLocalHighValueShd.text = highScore.ToString();

		// Locked already reflects any unlock granted just above.
		if (Drivers[driverMenuPos].Locked)
		{
			playerArt.renderer.material.SetTexture("_MainTex", driverLocked);
			txDriverNameValue.text = "";
			txDriverNameValueShd.text = "";

			// Hides the name with one ? per letter, so RAVEN becomes ?????.
			for (int i=0; i < Drivers[driverMenuPos].Name.Length; i++)
			{
				txDriverNameValue.text = txDriverNameValue.text + "?";
				txDriverNameValueShd.text = txDriverNameValueShd.text + "?";
			} 

			txLocked.renderer.enabled = true;
			txLockedShd.renderer.enabled = true;
			txDriverAbility.text = "To Unlock:";
			txDriverAbilityShd.text = "To Unlock:";
			// Puts the goal in front of any progress suffix, giving for example "Switch car 30
			// times (12/30)".
			txDriverAbilityValue.text = Drivers[driverMenuPos].UnlockText + txDriverAbilityValue.text;
			txDriverAbilityValueShd.text = Drivers[driverMenuPos].UnlockText + txDriverAbilityValueShd.text;
			txSTART.text = "";
			txSTARTShd.text = "";
			// With its collider off, the start button gets no OnMouseDown, so a locked driver
			// cannot be started.
			btnStart.collider.enabled = false;
		} else
		{
			// Art is looked up by id, so ALICE at position 3 uses driverArt[2].
			playerArt.renderer.material.SetTexture("_MainTex", driverArt[Drivers[driverMenuPos].id]);
			txDriverNameValue.text = Drivers[driverMenuPos].Name;
			txDriverNameValueShd.text = Drivers[driverMenuPos].Name;
			txLocked.renderer.enabled = false;
			txLockedShd.renderer.enabled = false;
			// Position 0 gets an empty ability line.
			if (driverMenuPos > 0)
			{
				txDriverAbility.text = "Ability:";
				txDriverAbilityShd.text = "Ability:";
				txDriverAbilityValue.text = Drivers[driverMenuPos].AbilityText;
				txDriverAbilityValueShd.text = Drivers[driverMenuPos].AbilityText;
			}
			else
			{
				txDriverAbility.text = "";
				txDriverAbilityShd.text = "";
				txDriverAbilityValue.text = "";
				txDriverAbilityValueShd.text = "";
			}
			// Only an unlocked driver changes the stats and the driver id. Browsing onto a locked
			// driver keeps the last unlocked choice, and that choice is what gets saved below.
			crashBonus = Drivers[driverMenuPos].CrashBonus;
			crashDamage = Drivers[driverMenuPos].CrashDamage;
			roadDamage = Drivers[driverMenuPos].RoadDamage;
			speed = Drivers[driverMenuPos].Speed;
			driver = Drivers[driverMenuPos].id;
			txSTART.text = "START";
			txSTARTShd.text = "START";

			btnStart.collider.enabled = true;
		}

		// Saved on every call, so the latest unlocked choice persists. The counters are written
		// back unchanged from what Start read.
		PlayerPrefs.SetInt("crashBonus", crashBonus);
		PlayerPrefs.SetInt("crashDamage", crashDamage);
		PlayerPrefs.SetFloat("roadDamage", roadDamage);
		PlayerPrefs.SetFloat("speed", speed);
		PlayerPrefs.SetInt("dailyHighScore", dailyHighScore);
		PlayerPrefs.SetInt("highScore", highScore);
		PlayerPrefs.SetInt("statGamesPlayed", statGamesPlayed);
		PlayerPrefs.SetInt("statCrashCount", statCrashCount);
		PlayerPrefs.SetInt("statSwitchCount", statSwitchCount);
		PlayerPrefs.SetInt("driver", driver);
		PlayerPrefs.Save();
	}
	
	void Update()
	{
	}
}
