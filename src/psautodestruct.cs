/*
 * Destroys its object once delay seconds have passed since Start, but only while its x position is
 * above -10.
 */
using UnityEngine;

public class psautodestruct : MonoBehaviour {

	public float delay;
	
	private float genTime;

    void Start()
    {
		genTime = Time.time;
    }
	
	void Update()
	{
		if (transform.position.x > -10 && genTime + delay < Time.time){Destroy(gameObject);}
	
	}
}
