/*
 * Aims a turret at a randomly picked car from gamelogic and fires a flame while that car is close
 * and the turret nearly faces it. Each Update first applies the shooting and aiming flags from the
 * previous frame to the flame effects. It then recomputes range, decides whether to drop the
 * target, and otherwise rotates toward it. With no target, it picks a new one, switching to the
 * player if the pick is within one unit.
 */
using UnityEngine;

public class turret : MonoBehaviour {

	public GameObject target;
	private float targetLockTime;

    private GameObject turretFlame;
    private GameObject turretFlameTrack;
    private bool shooting;
    private bool canShoot;

    private float targetDistance;

	private gamelogic gl;


	//init
	void Start()
	{
		
		gl = GameObject.Find("gamelogic").GetComponent<gamelogic>();

		targetLockTime = Time.time;

		transform.eulerAngles = new Vector3(0, 0, 0);

        // The flame effects sit one unit above the turret and are parented so they turn with it;
        // both start hidden.
        turretFlame = Instantiate(gl.turretFlame, transform.position + new Vector3(0, 1, 0), Quaternion.identity) as GameObject;
        turretFlame.transform.parent = transform;
        turretFlame.SetActive(false);

        turretFlameTrack = Instantiate(gl.psturretFlameTrack, transform.position + new Vector3(0, 1, 0), Quaternion.identity) as GameObject;
        turretFlameTrack.transform.parent = transform;
        turretFlameTrack.renderer.enabled = false;
	}

    void Update()
    {
		// shooting and canShoot still hold last frame's values here; they are recomputed further
		// down.
		if (shooting && canShoot)
        {
			if (target)
			{
				target.GetComponent<CarBehaviour>().carsPSturretFlameBlast.renderer.enabled = true;
			}
        } else
        {
            turretFlameTrack.renderer.enabled = false;
        }


		if (target)
        {

            if (shooting)
            {
                if (canShoot)
                {
                    turretFlameTrack.renderer.enabled = true;
                    turretFlame.SetActive(true);
                }
                else
                {
                    turretFlameTrack.renderer.enabled = false;
                    turretFlame.SetActive(false);
                }
            } else
            {
                turretFlameTrack.renderer.enabled = false;
                turretFlame.SetActive(false);
            }

            targetDistance = Vector3.Distance(target.transform.position, gameObject.transform.position);

            // Fires only between 1 and 6 units, with both ends excluded.
            if (targetDistance < 6 && targetDistance > 1)
            {
                shooting = true;
            } else
            {
                shooting = false;
            }


			// Drops the target in three cases: it is below the turret and beyond 7 units, it is
			// closer than 1 + |x|/5 (3 at x = 10), or it has been held for over one second.
			if ((target.transform.position.y < gameObject.transform.position.y & targetDistance > 7) | targetDistance < 1 + Mathf.Abs(transform.position.x/5) | targetLockTime + 1 < Time.time)
			{
				target.GetComponent<CarBehaviour>().carsPSturretFlameBlast.renderer.enabled = false;

				target = null;
			}
			else
			{
				var diff = (target.transform.position - transform.position).normalized;
				var angle = Mathf.Atan2( diff.y, diff.x) * Mathf.Rad2Deg;
				Quaternion rot = new Quaternion();
				// Subtracting 90 means a target straight above (atan2 angle 90) gives zero
				// rotation.
				rot.eulerAngles = new Vector3(0, 0, angle - 90);
				// The blend factor grows by 0.2 per second since lock, so it is 0.1 after half a
				// second.
				transform.rotation = Quaternion.Lerp(transform.rotation, rot, (Time.time - targetLockTime) * 0.2f);

				if ( Quaternion.Angle(rot, transform.rotation) < 10)
                {
                    canShoot = true;
                } else
                {
                    canShoot = false;
                }
            }
        } else
        {
            turretFlameTrack.renderer.enabled = false;
            turretFlame.SetActive(false);

			if (gl.cars.Count > 0)
			{

				targetLockTime = Time.time;
				// The int overload of Range excludes its upper bound, so every car index can be
				// picked.
				target = gl.cars[Random.Range(0, gl.cars.Count)];
                targetDistance = Vector3.Distance(target.transform.position, gameObject.transform.position);

                if (targetDistance < 1)
                {
                    target = gl.player;
                }

               


			}
        }
        
	}
}
