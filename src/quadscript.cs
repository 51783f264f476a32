/*
 * Acts as the escape zone. Any fruit-tagged balloon entering its trigger is destroyed and counted
 * in globalvariables.bcounter, and pausepanel ends the game at 20. Bombs are destroyed too, and
 * reset the count only while play is stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class quadscript : MonoBehaviour {

	public Text ballooncounter;

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag=="apple")
		{
			globalvariables.bcounter++;
			Destroy(col.gameObject);
		}

		if(col.gameObject.tag=="bannana")
		{
			globalvariables.bcounter++;
			Destroy(col.gameObject);
		}

		if(col.gameObject.tag=="pineapple")
		{
			globalvariables.bcounter++;
			Destroy(col.gameObject);
		}

		if(col.gameObject.tag=="graphs")
		{
			globalvariables.bcounter++;
			Destroy(col.gameObject);
		}

		if(col.gameObject.tag=="stawberry")
		{
			globalvariables.bcounter++;
			Destroy(col.gameObject);
		}

		if(col.gameObject.tag=="watermelon")
		{
			globalvariables.bcounter++;
			Destroy(col.gameObject);
		}


		if(col.gameObject.tag=="orange")
		{
			globalvariables.bcounter++;
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag=="bomb")
		{
			if(!globalvariables.isplaying)
			{
				globalvariables.bcounter = 0;
			}
			Destroy(col.gameObject);

		}


	}
}
