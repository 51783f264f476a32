using UnityEngine;

/// <summary>
/// Spawns a balloon every delaytimer seconds at a random x between 2.0 and 7.5, keeping this
/// object's y and z.
/// </summary>
public class baloonspwanpos : MonoBehaviour {

	public GameObject ballon;
	private float timer;
	public float delaytimer = 20f;
	// Use this for initialization
	void Start () {
		timer = delaytimer;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		// The timer resets to the full delay, so spawns run at a fixed interval and the first one
		// comes one delay after Start.
		if(timer<=0)
		{
			Vector3 spawnposition = new Vector3(Random.Range(2.0f, 7.5f), transform.position.y, transform.position.z);
			Instantiate(ballon, spawnposition, transform.rotation);
			timer = delaytimer;
		}
	}
}
