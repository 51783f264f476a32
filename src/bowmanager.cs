using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the bowstring as two lines meeting at middle, turns the bow toward the drag direction and
/// fires the child arrow on release.
/// </summary>
public class bowmanager : MonoBehaviour {

	public GameObject arrow;
	GameObject line1;
	GameObject line2;
	GameObject send,loadedarrow;
	public Transform start;
	public Transform middle;
	public Transform end;
	public float speed = 1f;
	public float Dragx;
	private float distance,force =4000f;
	private float Mindistance = -0.7f,Maxdistance = -0.139f;
	private LineRenderer lr1,lr2;
	public bool isdragging;
	public Material mat;
	private Vector3 changeposition,changeposition2,middlepos;
	public Transform arrowmiddle;
	Rigidbody2D rg;

	// Use this for initialization
	void Start () {
		globalvariables.isplaying = true;
		// The first arrow is attached 0.1 s after start; after that a new one is attached 0.5 s
		// after each shot.
		StartCoroutine(arrowinstantiate(0.1f));

		line1 = new GameObject ();
		line1.AddComponent<LineRenderer>();
		lr1 = line1.GetComponent<LineRenderer>();
		lr1.material = mat;
		lr1.SetWidth(0.04f,0.04f);


		line2 = new GameObject();
		line2.AddComponent<LineRenderer>();
		lr2 = line2.GetComponent<LineRenderer>();
		lr2.material = mat;
		lr2.SetWidth(0.04f,0.04f);

		middlepos= middle.transform.position;

		rg= GetComponent<Rigidbody2D>();
	}

	// Update is called once per frame
	void Update () {




		lr1.SetPosition(0,start.position);
		lr1.SetPosition(1,middle.position);

		lr2.SetPosition(0,middle.position);
		lr2.SetPosition(1,end.position);





		if(globalvariables.isplaying)
		{


			if(Input.GetButtonDown("Fire1"))
			{
				isdragging = true;
				// Positions are fractions of the screen width, not world units.
				changeposition=screenfraction(Input.mousePosition);
			}




			if(Input.GetButtonUp("Fire1"))
			{
				isdragging = false;
				// On release the string snaps back to its rest position before the shot check
				// reads Dragx.
				middle.localPosition = new Vector3(Maxdistance,0,0);
				// A shot fires only if the string was pulled past -0.25 with an arrow on the bow;
				// shorter pulls just release.
				if(Dragx<-0.25 && loadedarrow != null)
				{
					firing();
					StartCoroutine(arrowinstantiate(0.5f));
				}
			}
				if(isdragging)
				{
					changeposition2=screenfraction(Input.mousePosition);
					// Distance is doubled, so a drag across a quarter of the screen width gives
					// 0.5.
					distance = Vector2.Distance(changeposition,changeposition2)*2;
					drag();
				}
	

			// The bow points from the current touch back toward the press point, opposite to the
			// pull.
			float anglez = Mathf.Atan2(changeposition.y - changeposition2.y,changeposition.x -changeposition2.x )* Mathf.Rad2Deg;
			transform.eulerAngles = new Vector3(0,0,anglez);
		    
		}
	}

	void drag()
	{
		// Dragx is the rest position minus the pull, clamped to [-0.7, -0.139]. Example: distance
		// 0.3 gives -0.439.
		Dragx = Maxdistance - distance;
		Dragx = Mathf.Clamp(Dragx,Mindistance,Maxdistance);
		middle.localPosition = new Vector3(Dragx,0,0);

	}

	void firing()
	{
		// Force grows with the pull depth: Dragx -0.7 gives 2800, Dragx -0.3 gives 1200.
		// SendMessage targets whatever the arrow's "drag" handler is; with DontRequireReceiver
		// nothing happens if there is no such method.
		loadedarrow.SendMessage("drag",Mathf.Abs(Dragx * force),SendMessageOptions.DontRequireReceiver);
		loadedarrow = null;

	}
	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "arrow"	)
		{
			Destroy(col.gameObject.GetComponent<Collider2D>());
		}

		if(gameObject.tag == "bow")
		{
			Destroy(col.gameObject.GetComponent<Collider2D>());
		}
	}

	Vector2 screenfraction(Vector2 pos)
	{
		Vector2  a ;
        a.x = pos.x / Screen.width;
        a.y = pos.y / Screen.width;
        return   a;
	}

	IEnumerator arrowinstantiate(float tym)
	{
		yield return new WaitForSeconds(tym);
		// The new arrow becomes the one firing() sends to, attached under arrowmiddle with its
		// local transform kept.
		loadedarrow= Instantiate(arrow);
		loadedarrow.transform.SetParent(arrowmiddle,false);
	}
}
