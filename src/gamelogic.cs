/*
 * Runs one round of the game. It loads settings and stats from PlayerPrefs, steps through the
 * tutorial, spawns enemies into the parallel cars and carsSpeed lists, and steers the player from
 * touch or arrow keys. It also swaps the player into a neighbouring car when one side is released
 * while both are held. Update handles input, road damage, the camera and slow motion, then detects
 * game over and saves stats. FixedUpdate applies forces, moves score toward scoreTarget and
 * removes cars that leave the screen, while CarBehaviour writes crash damage and trigger flags
 * back into this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class gamelogic : MonoBehaviour {
	public int crashBonus;
	public int crashDamage;
	public float roadDamage;
	public float speed;
	public int dailyHighScore;
	public int highScore;
	public int statGamesPlayed;
	public int statCrashCount;
	public int statSwitchCount;
	public bool leftButton, rightButton;
	public bool left, right, both;
	public bool jumpleft, jumpright;
	public GameObject btnL, btnR;
	private string c1name, c2name;
	public Camera myCamera;
	public float targetAngle, targetAngleTime, targetAngleSpeed, targetAngleNext;
	public GameObject player, playerLTrigger, playerRTrigger, playerPSDust, ground;
	public List<GameObject> cars;
	public List<float> carsSpeed;
	public float genTime;
	/// <summary>
	/// Enemy prefabs picked by Gen; it must hold at least one entry.
	/// </summary>
	public GameObject[] enemy = new GameObject[0];
	public float timeScale;
	public float textureOffset;
	public float newPlayerCarAngle, newPlayerCarAngleTime;
	public float roadProperty, damage;
	public GameObject lifeBar, lifeBarScaler, lifeBarRender;

	public float score;
	public int scoreTarget, crash;
	public TextMesh txScore, txScoreShd;
	public bool gameIsOver;
	public float runSpeed;
	public GameObject psCrashBlast;
	public GameObject turretFlame;
	public GameObject psturretFlameBlast, psturretFlameTrack;
	float nextUpdate = 0;
	public bool Shaking = false;
	float ShakeDecay;
	float ShakeIntensity;
	Vector3 OriginalPos;
	Quaternion OriginalRot;
	public TextMesh txMessage, txMessageShd;
	float messageStart, intro;
	public GameObject carPlayerOnTop, carDriverDrop;

	public GameObject fader;
	float faderAlpha;
	bool tutorialDone, tutorial1Done, tutorial2Done;
	float tutorialTime;
	public TextMesh txTutorialText, txTutorialTextShd;
	bool tutorial1LInput, tutorial1RInput;
	public GameObject faderAvoid1, faderAvoid2, faderAvoid3;
	public GameObject txGameOver, txGameOverTap, txGameOverShd, txGameOverTapShd;
	public GameObject btnRestart, btnMenu;
	private float startTime;
	public int Authenticate = 0;
	
	void Awake ()
	{
		cars = new List<GameObject>();
		carsSpeed = new List<float>();
		// An id of -1 marks the player car; enemy cars carry their index in cars as id.
		player.GetComponent<CarBehaviour>().id = -1;
		txMessage.renderer.enabled = false;
		txMessageShd.renderer.enabled = false;
		carPlayerOnTop.renderer.enabled = false;
		btnRestart.SetActive(false);
		txGameOverTap.renderer.enabled = false;
		txGameOver.renderer.enabled = false;
		txGameOverTapShd.renderer.enabled = false;
		txGameOverShd.renderer.enabled = false;
		startTime = Time.time;
	}
		void Start () {
		crashBonus = PlayerPrefs.GetInt("crashBonus");
		crashDamage = PlayerPrefs.GetInt("crashDamage");
		roadDamage = PlayerPrefs.GetFloat("roadDamage");
		speed = PlayerPrefs.GetFloat("speed");
		dailyHighScore = PlayerPrefs.GetInt("dailyHighScore");
		highScore = PlayerPrefs.GetInt("highScore");
		statGamesPlayed = PlayerPrefs.GetInt("statGamesPlayed");
		statCrashCount = PlayerPrefs.GetInt("statCrashCount");
		statSwitchCount = PlayerPrefs.GetInt("statSwitchCount");
		Authenticate = PlayerPrefs.GetInt("Authenticate");
		

		// Any earlier car switch means the tutorial was already played, so it is skipped.
		if (statSwitchCount > 0){
			tutorialDone = true;
		}

		targetAngle = 0;
		targetAngleTime = Time.time;
		targetAngleSpeed = 1;
		targetAngleNext = 3;

		runSpeed = 1;

		// The tutorial images start fully transparent and fade in during the second tutorial step.
		if (!tutorialDone){
			txScore.renderer.enabled = false;
			txScoreShd.renderer.enabled = false;
			txTutorialText.text = "Tap on screen\nleft or right side\nto steer the car";
			txTutorialTextShd.text = "Tap on screen\nleft or right side\nto steer the car";
			faderAvoid1.renderer.material.SetColor("_Color",new Color(1,1,1,0));
			faderAvoid2.renderer.material.SetColor("_Color",new Color(1,1,1,0));
			faderAvoid3.renderer.material.SetColor("_Color",new Color(1,1,1,0));
		}else{
			txTutorialText.renderer.enabled = false;
			txTutorialTextShd.renderer.enabled = false;
			faderAvoid1.renderer.enabled = false;
			faderAvoid2.renderer.enabled = false;
			faderAvoid3.renderer.enabled = false;
			Destroy(txTutorialText);
			Destroy(txTutorialTextShd);
			Destroy(faderAvoid1);
			Destroy(faderAvoid2);
			Destroy(faderAvoid3);
		}
		Shaking = false;
		OriginalPos = myCamera.transform.position;
		intro = Time.time;
	}
	
	void Angle(){
		// Picks a new camera roll target: the int overloads give -40 to 39 degrees and a hold of 2
		// to 4 seconds before the next pick.
		targetAngle = Random.Range(-40,40);
		targetAngleTime = Time.time;
		targetAngleNext = Random.Range(2,5);
		targetAngleSpeed = Random.Range(0.005f,0.025f);
	}
	
	void Gen(){
		// Spawns a random enemy above the screen at y 10 and x from -2.5 to 2.5, gives it its list
		// index as id and a speed of 0.2 to 0.4 at the same index in carsSpeed; the next spawn
		// follows 2 to 3 seconds later.
		cars.Add( Instantiate(enemy[Random.Range(0,enemy.Length)], new Vector3(Random.Range(-2.5f,2.5f),10,0), Quaternion.identity) as GameObject );
		cars[cars.Count-1].GetComponent<CarBehaviour>().id = cars.Count-1;
		carsSpeed.Add(Random.Range(0.2f, 0.4f));
		genTime = Time.time + Random.Range(2f,3f);
	}
	
	void SwitchCar(bool toRight){
		int tmpID = -1;
		GameObject tmpGO;
		// The loop does not stop at a match, so when several cars sit in the trigger the last one
		// in the list wins.
		for(int i=0;i<cars.Count;i++){
			if (toRight){
				if (cars[i].GetComponent<CarBehaviour>().inRTrigger){
					tmpID = i;
				}
			}else{
				if (cars[i].GetComponent<CarBehaviour>().inLTrigger){
					tmpID = i;
				}
			}
		}
		
		if (tmpID > -1){
			
			// The old player car takes the chosen car's slot in cars, along with that slot's
			// carsSpeed entry and id, and gets enemy physics (free to turn, gravity 0.1, drag 1),
			// while the new player car is held upright with no gravity and drag 10.
			tmpGO = cars[tmpID];
			cars[tmpID] = player;
			player = tmpGO;
			
			player.rigidbody2D.fixedAngle = true;
			cars[tmpID].rigidbody2D.fixedAngle = false;
			player.rigidbody2D.gravityScale = 0;
			cars[tmpID].rigidbody2D.gravityScale = 0.1f;
			player.rigidbody2D.drag = 10;
			cars[tmpID].rigidbody2D.drag = 1;
			
			// A switch gives the player a fresh car, so damage resets.
			damage = 0;

			player.GetComponent<CarBehaviour>().isPlayer = true;
			cars[tmpID].GetComponent<CarBehaviour>().isPlayer = false;
			cars[tmpID].GetComponent<CarBehaviour>().id = player.GetComponent<CarBehaviour>().id;
			player.GetComponent<CarBehaviour>().id = -1;
			player.tag = "Player";
			cars[tmpID].tag = "Enemy";
			
			player.transform.eulerAngles = new Vector3(0,0,0);
			playerLTrigger.transform.eulerAngles = new Vector3(0,0,0);
			playerRTrigger.transform.eulerAngles = new Vector3(0,0,0);
			
			// The side triggers move to the new car, one unit to each side of it, so later trigger
			// flags refer to the new car's neighbours.
			playerLTrigger.transform.parent = player.transform;
			playerRTrigger.transform.parent = player.transform;
			
			playerLTrigger.transform.position = new Vector3(player.transform.position.x - 1f,player.transform.position.y,player.transform.position.z);
			playerRTrigger.transform.position = new Vector3(player.transform.position.x + 1f,player.transform.position.y,player.transform.position.z);

			playerLTrigger.transform.localScale = new Vector3 (1,1,1);
			playerRTrigger.transform.localScale = new Vector3 (1,1,1);
			
			Instantiate(carDriverDrop, player.transform.position, Quaternion.identity);
			
			
			statSwitchCount++;
		}
	}
	
	public void Message(string st){
		messageStart = Time.time;
		txMessage.text = st;
		txMessage.renderer.enabled = true;
		txMessageShd.text = st;
		txMessageShd.renderer.enabled = true;
	}

	/// <summary>
	/// Stores the camera pose the shake jitters around; an intensity of 0.1 minus 0.005 per frame
	/// lasts about 20 frames.
	/// </summary>
	public void DoShake()
	{
		OriginalPos = myCamera.transform.position;
		OriginalRot = myCamera.transform.rotation;
		
		ShakeIntensity = .1f;
		ShakeDecay = 0.005f;
		Shaking = true;
	}
	// Update is called once per frame
	void Update () {
		// Step one ends once left and right have each been pressed. Step two fades in the three
		// images over about three seconds and ends after ten. Step three ends when both sides are
		// held, which spawns the first car and shows the score.
		if (!tutorialDone){
			if (tutorial2Done && both){
				tutorialDone = true;
				tutorialTime = Time.time;
				Gen();
				txTutorialText.renderer.enabled = false;
				txTutorialTextShd.renderer.enabled = false;
				Destroy(txTutorialText);
				Destroy(txTutorialTextShd);
				txScore.renderer.enabled = true;
				txScoreShd.renderer.enabled = true;
			}
			if (tutorial1Done && !tutorial2Done){
				faderAvoid1.renderer.material.SetColor("_Color",new Color(1,1,1, Time.time - tutorialTime));
				faderAvoid2.renderer.material.SetColor("_Color",new Color(1,1,1, Time.time - tutorialTime - 1));
				faderAvoid3.renderer.material.SetColor("_Color",new Color(1,1,1, Time.time - tutorialTime - 2));
				if (tutorialTime + 10 < Time.time){
					faderAvoid1.renderer.enabled = false;
					faderAvoid2.renderer.enabled = false;
					faderAvoid3.renderer.enabled = false;
					Destroy(faderAvoid1);
					Destroy(faderAvoid2);
					Destroy(faderAvoid3);
					tutorial2Done = true;
					txTutorialText.text = "Tap both sides\non the screen,\nto move to the\nroof of the car.\n\nNow you can jump\nto another car\nwith release\none of your taps!";
					txTutorialTextShd.text = "Tap both sides\non the screen,\nto move to the\nroof of the car.\n\nNow you can jump\nto another car\nwith release\none of your taps!";
				}
			}
			if (!tutorial1Done && tutorial1LInput && tutorial1RInput){
					tutorial1Done = true;
					txTutorialText.text = "Avoid the crash\nwith another car\nand dont drive on\nmiddle and side rubbles!\n\nIt damages the car\n\nThe damage indicator\nis over the car";
					txTutorialTextShd.text = "Avoid the crash\nwith another car\nand dont drive on\nmiddle and side rubbles!\n\nIt damages the car\n\nThe damage indicator\nis over the car";
					tutorialTime = Time.time;
				}
		}
		
		lifeBar.transform.position = player.transform.position + new Vector3(0,-0.5f,0);
		lifeBar.transform.eulerAngles = myCamera.transform.eulerAngles;
		// The bar shrinks from full width at 0 damage to nothing at 100 and shifts from green to
		// red.
		lifeBarScaler.transform.localScale = new Vector3(1-(damage/100), 1, 1);
		lifeBarRender.renderer.material.SetColor("_Color",new Color(damage/100,1-(damage/100),0,1));
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("menu");
		}

		// Runs once per round because gameIsOver is set inside; stats are written and then flushed
		// with PlayerPrefs.Save.
		if (damage >= 100 && !gameIsOver){
					carPlayerOnTop.renderer.enabled = false;
					gameIsOver = true;
					btnRestart.SetActive(true);
					txGameOverTap.renderer.enabled = true;
					txGameOver.renderer.enabled = true;
					txGameOverTapShd.renderer.enabled = true;
					txGameOverShd.renderer.enabled = true;

					statGamesPlayed++;
			PlayerPrefs.SetInt("statGamesPlayed", statGamesPlayed);

			// highScore is only checked when the daily best is beaten, since a new overall best is
			// also a new daily best; the score goes to Social only when Authenticate is 1.
			if (scoreTarget > dailyHighScore){
				dailyHighScore = scoreTarget;
				PlayerPrefs.SetInt("dailyHighScore", dailyHighScore);
				
				if(Authenticate == 1){
				Social.ReportScore (dailyHighScore, "LEADERBOARD_ID", (bool success) => {});
				}

				if (scoreTarget > highScore){
					highScore = scoreTarget;
					PlayerPrefs.SetInt("highScore", highScore);
				}
			}

			PlayerPrefs.SetInt("statCrashCount", statCrashCount);
			PlayerPrefs.SetInt("statSwitchCount", statSwitchCount);
			
				PlayerPrefs.Save();

				
		}
		// After game over, runSpeed drops 0.01 per frame to 0 and each frame scales the cars'
		// gravityScale and the ground scroll, so everything slows to a stop.
		if (gameIsOver){
			for(int i=0; i < cars.Count; i++){
				cars[i].rigidbody2D.gravityScale = cars[i].rigidbody2D.gravityScale * runSpeed;
			}
			if (runSpeed > 0){
				runSpeed = runSpeed - 0.01f;
			}
			if (runSpeed < 0){
				runSpeed = 0;
				playerPSDust.particleSystem.Stop();
			}
			timeScale = 1;
			foreach (Touch touch in Input.touches){
				RaycastHit2D hit = Physics2D.Raycast(myCamera.ScreenToWorldPoint(touch.position), Vector2.zero);
				
				if (hit.collider != null && hit.collider.tag == "btnMenu") {
					Application.LoadLevel("menu");
				}

				if (hit.collider != null && hit.collider.tag == "btnRestart") {
					Application.LoadLevel("ingame");
				}
			}
		}else{
			if (tutorialDone){
				// Per-frame road damage is (roadProperty - 0.1) * 0.05 * roadDamage, reduced in
				// slow motion; roadProperty here is last frame's value, as it is recomputed below.
				damage = damage + ((roadProperty-0.1f) * 0.05f * roadDamage) * timeScale;
			}
			if (damage > 100){
				damage = 100;
			}
			
			// roadProperty rates the ground under the player: 1 in the middle strip under |x| 0.5,
			// falling linearly to 0.1 at |x| 1 (x 0.75 gives 0.55), 0.1 across the lanes, rising
			// again past |x| 2 (x 2.5 gives 1.0); it is then doubled, so lanes give 0.2 and the
			// middle 2.
			if (Mathf.Abs(player.transform.position.x) < 0.5f){
				roadProperty = 1;
			}else if (Mathf.Abs(player.transform.position.x) >= 0.5f && Mathf.Abs(player.transform.position.x) < 1){
				roadProperty = ((1f - ((Mathf.Abs(player.transform.position.x)-0.5f)*2f))/10) * 9 + 0.1f;
			}else if (Mathf.Abs(player.transform.position.x) >= 1 && Mathf.Abs(player.transform.position.x) < 2){
				roadProperty = 0.1f;
			}else {
				roadProperty = ((Mathf.Abs(player.transform.position.x)-2)*2f)/10 * 9 + 0.1f;
			}

			roadProperty = roadProperty * 2;

			if (tutorialDone && genTime < Time.time){
				Gen();
			}
			// On about 40% of frames (values 6 to 9 out of 0 to 9) a new wobble target of -2 to 1
			// degrees is picked and its lerp restarts.
			if (Random.Range(0,10) > 5)
			{
				newPlayerCarAngle = Random.Range(-2, 2);
				newPlayerCarAngleTime = Time.time;
			}
			
			// both comes from the previous frame; holding both sides puts the driver on the roof
			// and runs the game at 0.2 speed.
			if (both){
				carPlayerOnTop.renderer.enabled = true;
				carPlayerOnTop.transform.position = player.transform.position + new Vector3(0,0,-1.5f);
				carPlayerOnTop.transform.eulerAngles = player.transform.eulerAngles;
				timeScale = 0.2f;
			}else{
				carPlayerOnTop.renderer.enabled = false;
				timeScale = 1;
			}
			
			leftButton = false;
			rightButton = false;
			
			foreach (Touch touch in Input.touches){
				RaycastHit2D hit = Physics2D.Raycast(myCamera.ScreenToWorldPoint(touch.position), Vector2.zero);
				
				if (hit.collider != null && (hit.collider.tag == "btnL") ) {
					leftButton = true;
				}
				if (hit.collider != null && hit.collider.tag == "btnMenu") {
					Application.LoadLevel("menu");
				}
				if (hit.collider != null && hit.collider.tag == "btnRestart") {
					Application.LoadLevel("ingame");
				}
				if (hit.collider != null && hit.collider.tag == "btnR") {
					rightButton = true;
				}
			}
			
			// Releasing left while both were held jumps to the car on the right, and releasing
			// right jumps left; both is only updated further down, so the release frame still sees
			// it as true.
			if (Input.GetKey("left") || leftButton){
				if (!tutorial1Done){
					tutorial1LInput = true;
				}
				left = true;
			}else{
				if (both){
					SwitchCar(true);
				}else{
					
				}
				left = false;
				
			}
			
			if (Input.GetKey("right") || rightButton){
				if (!tutorial1Done){
					tutorial1RInput = true;
				}
				right = true;
			}else{
				if (both){
					SwitchCar(false);
				}else{
					
				}
				right = false;
				
			}
			
			if (left && right){
				both = true;
			}else{
				both = false;
			}
			
			
			// The target tilt is the wobble plus a 10 degree sine shake, scaled by roadProperty so
			// rough ground shakes harder, plus 20 degrees when steering left or minus 20 when
			// steering right.
			if (left && !both){
				player.transform.eulerAngles = new Vector3(0,0,Mathf.LerpAngle(player.transform.eulerAngles.z, (newPlayerCarAngle + Mathf.Sin(Time.time*20)*10) * roadProperty + 20, (Time.time - newPlayerCarAngleTime)*1));
			}else if(!both && right){
				player.transform.eulerAngles = new Vector3(0,0,Mathf.LerpAngle(player.transform.eulerAngles.z, (newPlayerCarAngle + Mathf.Sin(Time.time*20)*10) * roadProperty - 20, (Time.time - newPlayerCarAngleTime)*1));
			}else{
				player.transform.eulerAngles = new Vector3(0,0,Mathf.LerpAngle(player.transform.eulerAngles.z, (newPlayerCarAngle + Mathf.Sin(Time.time*20)*10) * roadProperty, (Time.time - newPlayerCarAngleTime)*1));
			}
			
			
			if (targetAngleTime + targetAngleNext < Time.time){
				Angle();
			}
			
			// The camera roll eases toward targetAngle, with a lerp factor that grows with time
			// since the target was picked.
			myCamera.transform.eulerAngles = new Vector3(0,0,Mathf.LerpAngle(myCamera.transform.eulerAngles.z, targetAngle, (Time.time - targetAngleTime)*targetAngleSpeed));
			
			if (tutorialDone && !gameIsOver){
				// Score is whole seconds since the later of scene start and tutorial end, plus
				// crashBonus per crash.
				scoreTarget = (int)(Time.time - Mathf.Max(startTime, tutorialTime)) + (crash * crashBonus);
			}
			
			// Road shake of the camera: none on the lanes where roadProperty is 0.2, up to 0.054
			// units in the middle strip.
			myCamera.transform.position = OriginalPos + (Random.insideUnitSphere * (roadProperty-0.2f) * 0.03f);
		}
			
		// A lerp factor of 1 returns timeScale directly; fixedDeltaTime follows it so physics
		// keeps its step rate in real time during slow motion.
		Time.timeScale = Mathf.Lerp(Time.timeScale, timeScale, 1);
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		
		// The text shows the smoothed score, not scoreTarget.
		txScore.text = "" + (int)score;
		txScoreShd.text = "" + (int)score;


		textureOffset = textureOffset + (0.01f*runSpeed)*timeScale;
		
		
		ground.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, textureOffset));
		
		// Clamping to the road edge also snaps y and z to 0.
		if (player.transform.position.x < -2.5f){
			player.transform.position = new Vector3(-2.5f,0,0);
		}
		if (player.transform.position.x > 2.5f){
			player.transform.position = new Vector3(2.5f,0,0);
		}

		if (ShakeIntensity > 0)
		{
			myCamera.transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
			myCamera.transform.rotation = new Quaternion(OriginalRot.x + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f, 
			                                             OriginalRot.y + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f, 
			                                             OriginalRot.z + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f, 
			                                             OriginalRot.w + Random.Range(-ShakeIntensity,ShakeIntensity)*.2f);
			ShakeIntensity -= ShakeDecay;
		}
		else if (Shaking)
	    {
			Shaking=false;
		}

		// The white overlay steps its alpha by 0.1 per frame up toward 0.5 in slow motion and back
		// down to about 0.1 at normal speed.
		if (timeScale > 0.99f && faderAlpha > 0.1f){
			faderAlpha = faderAlpha - 0.1f;
		}
		if (timeScale < 0.21f && faderAlpha < 0.5f){
			faderAlpha = faderAlpha + 0.1f;
		}
		fader.renderer.material.SetColor("_Color",new Color(1,1,1,faderAlpha));

		// Messages stay for one second, turning 20 degrees per second and growing from scale 0.1
		// to 0.2.
		if (messageStart + 1 < Time.time){
			txMessage.renderer.enabled = false;
			txMessageShd.renderer.enabled = false;
		}else{
			txMessage.transform.eulerAngles = new Vector3(0,0,(Time.time - messageStart)*20);
			txMessage.transform.localScale = new Vector3(1,1,1) * ((Time.time - messageStart + 1) * 0.1f);
			txMessageShd.transform.eulerAngles = new Vector3(0,0,(Time.time - messageStart)*20);
			txMessageShd.transform.localScale = new Vector3(1,1,1) * ((Time.time - messageStart + 1) * 0.1f);
		}
	}
	
	void FixedUpdate(){
		
		// score climbs 0.2 per physics step; at the normal 0.02 step that is 10 points per second
		// until it reaches scoreTarget.
		if (score < scoreTarget){
			score = score + 0.2f;
		}
		
		if (!gameIsOver){
			// No steering force is applied while on the roof or past the ±2.5 edges.
			if (player.transform.position.x > -2.5f && left && !both){
				player.rigidbody2D.AddRelativeForce( new Vector2(-speed,0) );
			}
			
			if (player.transform.position.x < 2.5f && right && !both){
				player.rigidbody2D.AddRelativeForce( new Vector2(speed,0) );
			}
		}

		for (int i = 0; i < cars.Count; i++)
		{
			// After game over, cars are pushed upward at twenty times their speed; otherwise they
			// drift down with a random sideways nudge.
			if (gameIsOver){
				cars[i].rigidbody2D.AddForce(new Vector2(0, carsSpeed[i]*20));
			}else{
				cars[i].rigidbody2D.AddForce(new Vector2(Random.Range(-1f,1f),-1*carsSpeed[i]));
			}
			// Cars beyond y -10 or 20 are destroyed and removed from both lists at the same index,
			// the ids after it are renumbered, and i steps back so the shifted car is not skipped.
			if (cars[i].transform.position.y < -10 | cars[i].transform.position.y > 20){
				Destroy(cars[i].gameObject);
				cars.RemoveAt(i);
				carsSpeed.RemoveAt(i);
				for (int j = i; j < cars.Count; j++){
					cars[j].GetComponent<CarBehaviour>().id = j;
				}
				i--;
			}
		}

		// The player car rises from y -3 to 0 over the first three seconds after Start, then is
		// held at y 0.
		if (Time.time - intro < 3){
			player.transform.position = new Vector3(player.transform.position.x, 0 - (3 - (Time.time - intro)) ,0);
		}else{
			player.transform.position = new Vector3(player.transform.position.x, 0,0);
		}
	}

}
