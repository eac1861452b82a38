using UnityEngine;

/// <summary>
/// Does the part of the engine's scene files, which are not in this repository: makes each scene's
/// objects, sets the scripts' public fields and registers the scenes under the names the scripts load.
/// Missing art is a blank texture; objects the scripts only show or hide get a renderer.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Application.AddScene("launch", Launch);
		Application.AddScene("menu", Menu);
		Application.AddScene("ingame", Ingame);
	}

	static void Launch()
	{
		MakeCamera();
		Make("bootstrap", 0, 0).AddComponent<Bootstrap>();
	}

	static void Menu()
	{
		MakeCamera();
		var menu = Make("menu", 0, 0).AddComponent<MainMenu>();
		menu.driverLocked = new Texture2D(1, 1);
		for (int i = 0; i < menu.driverArt.Length; i++)
			menu.driverArt[i] = new Texture2D(1, 1);
		MakeButton("btnLeft", -2, -1).left = true;
		MakeButton("btnRight", 2, -1).right = true;
		var start = MakeButton("btnStart", 0, -3);
		start.start = true;
		menu.btnStart = start.gameObject;
		MakeButton("btnLeaderboards", 0, -4.2f).leaderboards = true;
		Fill(menu);
		menu.txLocked.text = "LOCKED";
	}

	static void Ingame()
	{
		var camera = MakeCamera();
		// Buttons are made first, as a touch hits the first collider made that holds it.
		var menuButton = MakeButton2D("btnMenu", -2.4f, 4.4f, 1.2f, 1.2f, camera);
		var restart = MakeButton2D("btnRestart", 0, -2, 3, 1.2f, camera);
		var left = MakeButton2D("btnL", -1.5f, 0, 3, 10, camera);
		var right = MakeButton2D("btnR", 1.5f, 0, 3, 10, camera);

		var gl = Make("gamelogic", 0, 0).AddComponent<gamelogic>();
		gl.myCamera = camera;
		gl.btnMenu = menuButton;
		gl.btnRestart = restart;
		gl.btnL = left;
		gl.btnR = right;
		gl.player = MakeCar("player", 1.5f, -3, "Player", 0, 10);
		gl.player.GetComponent<CarBehaviour>().isPlayer = true;
		gl.playerLTrigger = MakeTrigger("LTrigger", gl.player, -1);
		gl.playerRTrigger = MakeTrigger("RTrigger", gl.player, 1);
		gl.playerPSDust = Make("playerPSDust", 1.5f, -3);
		gl.playerPSDust.AddComponent<ParticleSystem>();
		gl.playerPSDust.transform.parent = gl.player.transform;
		gl.enemy = new[] { MakeCar("enemyCar", -12, 0, "Enemy", 0.1f, 1) };
		gl.psCrashBlast = MakeEffect("psCrashBlast", -2, 1);
		gl.carDriverDrop = MakeEffect("carDriverDrop", -4, 1);
		gl.txGameOver = MakeText("txGameOver", "GAME OVER").gameObject;
		gl.txGameOverShd = MakeText("txGameOverShd", "GAME OVER").gameObject;
		gl.txGameOverTap = MakeText("txGameOverTap", "Tap restart or menu").gameObject;
		gl.txGameOverTapShd = MakeText("txGameOverTapShd", "Tap restart or menu").gameObject;
		Fill(gl);

		Make("turret", 3.5f, 2).AddComponent<turret>();
	}

	static GameObject Make(string name, float x, float y)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static Camera MakeCamera()
	{
		var camera = Make("Main Camera", 0, 0).AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	static TextMesh MakeText(string name, string text)
	{
		var o = Make(name, 0, 0);
		o.AddComponent<Renderer>();
		var t = o.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static menubutton MakeButton(string name, float x, float y)
	{
		var o = Make(name, x, y);
		o.AddComponent<Collider>().size = new Vector2(1.5f, 1);
		return o.AddComponent<menubutton>();
	}

	/// <summary>A screen button: a trigger box tagged with its name that moves with the camera.</summary>
	static GameObject MakeButton2D(string name, float x, float y, float width, float height, Camera camera)
	{
		var o = Make(name, x, y);
		o.tag = name;
		var box = o.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = true;
		o.transform.parent = camera.transform;
		return o;
	}

	/// <summary>A car as the scripts set one: SwitchCar gives the player's car gravityScale 0 and
	/// drag 10, a traffic car 0.1 and 1, and a new traffic car starts with fixedAngle on.</summary>
	static GameObject MakeCar(string name, float x, float y, string tag, float gravityScale, float drag)
	{
		var car = Make(name, x, y);
		car.tag = tag;
		car.AddComponent<Renderer>();
		car.AddComponent<Collider2D>().size = new Vector2(0.8f, 1.5f);
		var body = car.AddComponent<Rigidbody2D>();
		body.gravityScale = gravityScale;
		body.drag = drag;
		body.fixedAngle = true;
		car.AddComponent<CarBehaviour>();
		return car;
	}

	static GameObject MakeTrigger(string name, GameObject car, float side)
	{
		var trigger = Make(name, car.transform.position.x + side, car.transform.position.y);
		var box = trigger.AddComponent<Collider2D>();
		box.size = new Vector2(1, 3);
		box.isTrigger = true;
		trigger.transform.parent = car.transform;
		return trigger;
	}

	/// <summary>An effect template, kept off the road so that it does not remove itself.</summary>
	static GameObject MakeEffect(string name, float y, float delay)
	{
		var effect = Make(name, -12, y);
		effect.AddComponent<Renderer>();
		effect.AddComponent<psautodestruct>().delay = delay;
		return effect;
	}

	/// <summary>Gives each public TextMesh or GameObject field not set yet an object of the field's
	/// name off the road, with a renderer (and a text).</summary>
	static void Fill(MonoBehaviour script)
	{
		float y = 0;
		foreach (var field in script.GetType().GetFields())
		{
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(TextMesh))
				field.SetValue(script, MakeText(field.Name, ""));
			else if (field.FieldType == typeof(GameObject))
			{
				var o = Make(field.Name, -14, y--);
				o.AddComponent<Renderer>();
				field.SetValue(script, o);
			}
		}
	}
}
