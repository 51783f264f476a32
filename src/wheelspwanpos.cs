using UnityEngine;

/// <summary>
/// Spawns a wheel every delaytimer seconds at this object's own position.
/// </summary>
public class wheelspwanpos : MonoBehaviour {

	public GameObject wheel;
	private float timer;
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
			Instantiate(wheel, transform.position, transform.rotation);
			timer = delaytimer;
		}
	}
}
