using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Destroys this object after destroytime seconds, but only if it is tagged "balloonstoper", and
/// then resumes play.
/// </summary>
public class objectdestroyscript : MonoBehaviour {

	public float destroytime;

	// Use this for initialization
	void Start () {
		
		StartCoroutine(destroyer(destroytime));
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}

	IEnumerator destroyer(float tym)
	{
		yield return new WaitForSeconds(tym);

		if(this.gameObject.tag == "balloonstoper")
		{
			Destroy(this.gameObject);
			// Play resumes as the stopper goes away, whether or not it was paused before.
			globalvariables.isplaying = true;
		}
	}
}
