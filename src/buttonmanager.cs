/*
 * Each frame reads the "backgroundmusic" PlayerPrefs value that musicmanager toggles, and shows
 * the enabled button for 1 and the disabled one for 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonmanager : MonoBehaviour {

	public Button musicenabled;
	public Button musicdisabled;

	// Use this for initialization
	void Start () {
		musicdisabled.gameObject.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
		// A missing key reads as 0, so the disabled button shows until the value is first set.
		float temp= PlayerPrefs.GetFloat("backgroundmusic");
		if(temp == 1)
		{
			musicenabled.gameObject.SetActive(true);
			musicdisabled.gameObject.SetActive(false);
		}
		else if(temp == 0)
		{
			musicdisabled.gameObject.SetActive(true);
			musicenabled.gameObject.SetActive(false);
		}
	
	}
}
