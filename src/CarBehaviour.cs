/*
 * Shared by the player car and the enemy cars: it sends crash damage and bonuses into the
 * gamelogic object, turns non-player cars back upright, and records whether the car is inside the
 * player's left or right side trigger, which gamelogic.SwitchCar reads to choose a car to jump to.
 */
using UnityEngine;

public class CarBehaviour : MonoBehaviour {
	private gamelogic gl;
	public int id;
	public bool isPlayer;
	public bool inLTrigger;
	public bool inRTrigger;
	public GameObject carsPSturretFlameBlast;
	// Use this for initialization
	void Start () {
		gl = GameObject.Find("gamelogic").GetComponent<gamelogic>();
		// Cars placed left of x -10 start kinematic, so physics does not move them.
		if (transform.position.x < -10){
			gameObject.rigidbody2D.isKinematic = true;
		}else{
			gameObject.rigidbody2D.isKinematic = false;
		}
		transform.eulerAngles = new Vector3(0,0,0);

		carsPSturretFlameBlast = Instantiate(gl.psturretFlameBlast, transform.position + new Vector3(0,0,-1), Quaternion.identity) as GameObject;
		carsPSturretFlameBlast.transform.parent = transform;
		carsPSturretFlameBlast.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isPlayer){
			// eulerAngles.z runs from 0 to 360, so above 180 is stepped up toward 360 and below
			// 180 stepped down toward 0, by 0.5 degrees per frame.
			if (transform.eulerAngles.z < 359.9f && transform.eulerAngles.z > 180){
				transform.eulerAngles = new Vector3(0,0, transform.eulerAngles.z + 0.5f);
			}else if (transform.eulerAngles.z > 0.1f && transform.eulerAngles.z < 180){
				transform.eulerAngles = new Vector3(0,0, transform.eulerAngles.z - 0.5f);
			}
		}

	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if (isPlayer){
			gameObject.rigidbody2D.fixedAngle = true;
			if (coll.gameObject.tag == "Enemy"){
				Instantiate(gl.psCrashBlast, transform.position + (coll.transform.position - transform.position) + new Vector3(0,0,-1), Quaternion.identity);
				gl.DoShake();
				// fixedAngle also marks an enemy that has not crashed yet, and it is cleared right
				// after, so each enemy gives the bonus once.
				if (coll.gameObject.rigidbody2D.fixedAngle){
					gl.Message("Crash\nBonus!");
					gl.damage = gl.damage + gl.crashDamage;
					gl.statCrashCount++;
					gl.crash++;
					if (gl.damage > 100){
						gl.damage = 100;
					}
					coll.gameObject.rigidbody2D.fixedAngle = false;
				}
			}
		}
	}

	void OnTriggerEnter2D ( Collider2D other  ){
		if (other.gameObject.name == "LTrigger"){
			inLTrigger = true;
		}
		if (other.gameObject.name == "RTrigger"){
			inRTrigger = true;
		}
	}
	
	void OnTriggerExit2D ( Collider2D other  ) {
		if (other.gameObject.name == "LTrigger"){
			inLTrigger = false;
		}
		if (other.gameObject.name == "RTrigger"){
			inRTrigger = false;
		}
	}
}
