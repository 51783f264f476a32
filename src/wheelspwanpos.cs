using UnityEngine;

/// <summary>
/// Spawns a wheel every delaytimer seconds at this object's own position.
/// </summary>
public class wheelspwanpos : MonoBehaviour {

	public GameObject wheel;
	private float timer;
	GameObject temp;
	private Transform wheelparentpos;
	public float delaytimer = 20f;
	// Use this for initialization
	void Start () {
		timer = delaytimer;
	}
	
	// Update is called once per frame
	void Update () {
		// Fixed interval spawn; the first one comes one delay after Start.
		timer -= Time.deltaTime;
		if(timer<=0)
		{
			Vector3 spawnposition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			temp=Instantiate(wheel, spawnposition, transform.rotation);
			timer = delaytimer;
		}
	}
}
