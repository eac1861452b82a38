using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Each flag is checked on its own. Left and right wrap around the driver list: left from 0 goes to
/// Count-1, and right from Count-1 goes to 0.
/// </summary>
public class menubutton : MonoBehaviour {

	private MainMenu me;
	public bool left;
	public bool right;
	public bool start;
	public bool leaderboards;

	void  Start ()
	{
		me = GameObject.Find("menu").GetComponent<MainMenu>();
	}
	
	void OnMouseDown ()
	{
		if (leaderboards){Social.ShowLeaderboardUI();}
		if (start){Application.LoadLevel("ingame");}
		if (left)
		{
			if (me.driverMenuPos > 0)
			{
				me.driverMenuPos -= 1;
				me.MenuUpdate();
			} else 
			{
				me.driverMenuPos = me.Drivers.Count-1;
				me.MenuUpdate();
			}
		}
		if (right)
		{
			if (me.driverMenuPos == me.Drivers.Count-1)
			{
				me.driverMenuPos = 0;
				me.MenuUpdate();
			} else 
			{
				me.driverMenuPos += 1;
				me.MenuUpdate();
			}
		}
			
	}
}
