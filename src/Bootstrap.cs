/*
 * Prepares persistent settings and starts Google Play Games sign-in before the menu. Awake writes
 * defaults only for keys that are missing, resets the per-session keys, activates the platform and
 * requests authentication. Update then waits for two things before loading the menu scene: the
 * sign-in callback must have run, whether it succeeded or not, and there must be a touch or a
 * left/right key press.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class Bootstrap : MonoBehaviour
{
	private bool canLoad;

	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//playerprefs init
		if (!PlayerPrefs.HasKey("highScore"))
			PlayerPrefs.SetInt("highScore", 0);
			
		if (!PlayerPrefs.HasKey("crashBonus"))
			PlayerPrefs.SetInt("crashBonus", 20);
			
		if (!PlayerPrefs.HasKey("crashDamage"))
			PlayerPrefs.SetInt("crashDamage", 40);
			
		if (!PlayerPrefs.HasKey("roadDamage"))
			PlayerPrefs.SetFloat("roadDamage", 2f);
			
		if (!PlayerPrefs.HasKey("speed"))
			PlayerPrefs.SetFloat("speed", 30f);
			
		if (!PlayerPrefs.HasKey("statGamesPlayed"))
			PlayerPrefs.SetInt("statGamesPlayed", 0);
			
		if (!PlayerPrefs.HasKey("statCrashCount"))
			PlayerPrefs.SetInt("statCrashCount", 0);
			
		if (!PlayerPrefs.HasKey("statSwitchCount"))
			PlayerPrefs.SetInt("statSwitchCount", 0);
			
		if (!PlayerPrefs.HasKey("driver"))
			PlayerPrefs.SetInt("driver", 0);
			
		// These two keys are reset on every launch, unlike the defaults above. Authenticate
		// becomes 1 only in the success branch below.
		PlayerPrefs.SetInt("Authenticate", 0);
		PlayerPrefs.SetInt("dailyHighScore", 0);
		PlayerPrefs.Save();

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();

		Social.localUser.Authenticate((bool success) => {
			if (success)
			{
				PlayerPrefs.SetInt("Authenticate", 1);
				canLoad = true;
			}
			else
			{
				canLoad = true;
			}

		});

		PlayerPrefs.Save();
	}

	void Start()
	{

	}

	void Update()
	{
		if (canLoad && (Input.touchCount > 0 | Input.GetKey("left") | Input.GetKey("right")))
			Application.LoadLevel ("menu");
	}
}
