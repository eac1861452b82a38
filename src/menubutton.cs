/*
 * Click handler for menu buttons. Inspector flags pick the action, and each flag is checked on its
 * own: show leaderboards, load the ingame scene, or step the shown driver left or right with
 * wrap-around and redraw through MainMenu.MenuUpdate.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class menubutton : MonoBehaviour {

	private MainMenu menu;
	public bool left;
	public bool right;
	public bool start;
	public bool leaderboards;

	void  Start ()
	{
		// Requires an object named menu that carries MainMenu.
		menu = GameObject.Find("menu").GetComponent<MainMenu>();
	}
	
	void OnMouseDown ()
	{
		if (leaderboards){Social.ShowLeaderboardUI();}
		if (start){Application.LoadLevel("ingame");}
		if (left)
		{
			if (menu.driverMenuPos > 0)
			{
				menu.driverMenuPos -= 1;
				menu.MenuUpdate();
			} else 
			{
				menu.driverMenuPos = menu.Drivers.Count-1;
				menu.MenuUpdate();
			}
		}
		if (right)
		{
			if (menu.driverMenuPos == menu.Drivers.Count-1)
			{
				menu.driverMenuPos = 0;
				menu.MenuUpdate();
			} else 
			{
				menu.driverMenuPos += 1;
				menu.MenuUpdate();
			}
		}
			
	}
}
