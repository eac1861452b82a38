using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes that example/ builds, through the start's own input lines. The engine stand-in's
/// state is shared, so tests run one at a time, each from cleared saved values.
/// </summary>
public abstract class Player
{
	static Player()
	{
		Scenes.Register();
	}

	protected Player()
	{
		PlayerPrefs.DeleteAll();
		GooglePlayGames.PlayGamesPlatform.Activate().Scores.Clear();
	}

	protected static string Play(string line)
	{
		return Program.Play(line);
	}

	/// <summary>Launches and opens a game from the menu; a car switch already made skips the tutorial.</summary>
	protected static gamelogic StartGame(bool tutorial = false)
	{
		PlayerPrefs.SetInt("statSwitchCount", tutorial ? 0 : 1);
		Application.LoadLevel("launch");
		Play("bootstrap");
		Play("btnStart");
		return GameObject.Find("gamelogic").GetComponent<gamelogic>();
	}
}
