/*
 * Drives one arrow in a 2D shooting game, from its launch to whatever its trigger collider
 * touches. The arrow stays kinematic until drag switches on physics and pushes it along its own x
 * axis; while it flies, Update turns it to face its velocity. OnTriggerEnter2D sorts hits by tag:
 * fruit is destroyed and replaced by a burst animation and split pieces, and its value is added to
 * the score, while cutter, stone and pendulum hits clear globalvariables.isplaying. All game state
 * lives in static globalvariables fields, and SoundEffectManager.acInstance must already be set
 * before drag or any fruit hit runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class arrow : MonoBehaviour
{
	/// <summary>
	/// The bomb_blast prefab is spawned where the bomb was, and bombanimation is spawned at the
	/// arrow's own position.
	/// </summary>
	public GameObject bomb_blast;
    /// <summary>
    /// Each fruit's burst prefab is spawned at the position and rotation of the fruit that was hit.
    /// </summary>
    public GameObject apple_animation, orange_animation, pineapple_animation, strawberry_animation, watermelon_animation, graphs_animation, banana_animation;
	public GameObject bombanimation;
	public GameObject stoperanimation;
	public GameObject stoneanimation;
	public GameObject pendulumanimation;

	/// <summary>
	/// These hold the pieces spawned by the latest hit. For graphs each is assigned twice, so they
	/// end up holding the third and fourth pieces.
	/// </summary>
	GameObject half1, half2;
  	/// <summary>
  	/// Each pair is the two pieces of a cut fruit, placed at fixed offsets from the fruit's centre.
  	/// </summary>
  	public GameObject apple1,apple2;
  	public GameObject banana1,banana2;
  	public GameObject orange1,orange2;
  	public GameObject pineapple1,pineapple2;
  	public GameObject stawberry1,stawberry2;
  	public GameObject watermelon1,watermelon2;
  	/// <summary>
  	/// Graphs breaks into four pieces, placed 0.87, 1.87, 2.87 and 3.87 units below the hit point.
  	/// </summary>
  	public GameObject graphs1,graphs2,graphs3,graphs4;
	/// <summary>
	/// Set to true only by drag, so the arrow turns to face its flight only after launch.
	/// </summary>
	bool isfiring;
	Rigidbody2D rg;
	// Use this for initialization
    void Start ()
	{
		rg = GetComponent<Rigidbody2D>();
		// A kinematic body ignores gravity and forces, so the arrow stays put until drag turns
		// physics on.
		rg.isKinematic = true;
	}

	// Update is called once per frame
	void Update ()
	{
		if(isfiring)
		{
			// Atan2 turns the velocity into a heading. For example, v = (3, 3) gives 45 degrees,
			// so the arrow's local x axis points along its flight path.
			Vector2 v = rg.velocity;
			float angle = Mathf.Atan2(v.y,v.x)*Mathf.Rad2Deg;
			this.transform.eulerAngles = new Vector3(0,0,angle);
		}

	}
  	/// <summary>
  	/// ForceMode2D.Force applies force for one physics step, so launch speed is force times the
  	/// fixed time step divided by mass. For example, 5000 × 0.02 / 1 gives 100 units per second.
  	/// </summary>
  	public void drag(float force)
  	{
      	// Physics must come on before the force below, because AddRelativeForce has no effect on a
      	// kinematic body.
      	rg.isKinematic = false;
      	// Once detached, the arrow moves in world space and no longer follows its old parent.
      	this.transform.parent =null;
      	SoundEffectManager.acInstance.arrowshoot();
      	isfiring = true;
      	// The force is relative, so the launch direction is whatever rotation the arrow has at
      	// this moment.
      	rg.AddRelativeForce(new Vector2(force,0.0f),ForceMode2D.Force);
      	// globalvariables.bcounter is reset to 0 on every shot.
      	globalvariables.bcounter=0;
  	}



  /// <summary>
  /// The tag checks are separate ifs, not else-ifs. The unlimitedarrowpower flag decides which of
  /// the two sets of fruit branches can match, so one fruit hit runs exactly one of them.
  /// </summary>
  private void OnTriggerEnter2D(Collider2D col)
  {
        
  		// This first set of fruit branches runs only while unlimitedarrowpower is false.
  		if(!globalvariables.unlimitedarrowpower && col.gameObject.tag=="apple")
        {
        	Instantiate(apple_animation, col.transform.position, col.transform.rotation);
		    SoundEffectManager.acInstance.BlastSound();
            Destroy(col.gameObject);
            // The score is replaced by the fixed value, not added to, and then added to points.
            // For example, valueballoon 10 with points 30 gives score 10 and points 40.
            globalvariables.score=globalvariables.valueballoon;
            globalvariables.points+=globalvariables.score;
            // WaitForSeconds resumes no earlier than the next frame, so the increment comes after
            // the next line has copied arrowpoints. With arrowpoints at 3, arrow becomes 3 and
            // arrowpoints becomes 4 a frame later. The coroutine runs on this component, so
            // destroying the component before it resumes cancels the increment.
            StartCoroutine(addpoint(0.00001f));
				globalvariables.arrow = globalvariables.arrowpoints;
            // The first apple piece sits 0.5 units below the hit point and the second at the hit
            // point.
            half1=Instantiate(apple1,new Vector3(col.transform.position.x,col.transform.position.y-0.5f,col.transform.position.z),col.transform.rotation);
            half2=Instantiate(apple2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        }
        if(!globalvariables.unlimitedarrowpower && col.gameObject.tag=="bannana")
        {
        	Instantiate(banana_animation, col.transform.position, col.transform.rotation);
		    SoundEffectManager.acInstance.BlastSound();
            Destroy(col.gameObject);
            globalvariables.score=globalvariables.valueballoon;
            globalvariables.points+=globalvariables.score;
            StartCoroutine(addpoint(0.00001f));
				globalvariables.arrow = globalvariables.arrowpoints;
            // Unlike the other fruit, banana pieces are spawned with a default Quaternion rather
            // than the fruit's rotation.
            half1=Instantiate(banana1,new Vector3(col.transform.position.x-0.14f,col.transform.position.y+0.69f,col.transform.position.z),new Quaternion());
            half2=Instantiate(banana2,new Vector3(col.transform.position.x+0.44f,col.transform.position.y-0.32f,col.transform.position.z),new Quaternion());
        }
        if(!globalvariables.unlimitedarrowpower && col.gameObject.tag=="pineapple")
        {
        	Instantiate(pineapple_animation, col.transform.position, col.transform.rotation);
		    SoundEffectManager.acInstance.BlastSound();
        	Destroy(col.gameObject);
            globalvariables.score=globalvariables.valueballoon;
            globalvariables.points+=globalvariables.score;
            StartCoroutine(addpoint(0.00001f));
				globalvariables.arrow = globalvariables.arrowpoints;
            half1=Instantiate(pineapple1,new Vector3(col.transform.position.x,col.transform.position.y+0.44f,col.transform.position.z),col.transform.rotation);
            half2=Instantiate(pineapple2,new Vector3(col.transform.position.x,col.transform.position.y-0.58f,col.transform.position.z),col.transform.rotation);
        }
        if(!globalvariables.unlimitedarrowpower && col.gameObject.tag=="graphs")
        {
        	Instantiate(graphs_animation, col.transform.position, col.transform.rotation);
		    SoundEffectManager.acInstance.BlastSound();
        	Destroy(col.gameObject);
            globalvariables.score=globalvariables.valueballoon;
            globalvariables.points+=globalvariables.score;
            StartCoroutine(addpoint(0.00001f));
				globalvariables.arrow = globalvariables.arrowpoints;
            // All four graphs pieces share the fruit's x position and are stacked one unit apart
            // going down.
            half1=Instantiate(graphs1,new Vector3(col.transform.position.x,col.transform.position.y-0.87f,col.transform.position.z),col.transform.rotation);
            half2=Instantiate(graphs2,new Vector3(col.transform.position.x,col.transform.position.y-1.87f,col.transform.position.z),col.transform.rotation);
            half1=Instantiate(graphs3,new Vector3(col.transform.position.x,col.transform.position.y-2.87f,col.transform.position.z),col.transform.rotation);
            half2=Instantiate(graphs4,new Vector3(col.transform.position.x,col.transform.position.y-3.87f,col.transform.position.z),col.transform.rotation);
        }
        if(!globalvariables.unlimitedarrowpower && col.gameObject.tag=="stawberry")
        {
        	Instantiate(strawberry_animation, col.transform.position, col.transform.rotation);
		    SoundEffectManager.acInstance.BlastSound();
            Destroy(col.gameObject);
            globalvariables.score=globalvariables.valueballoon;
            globalvariables.points+=globalvariables.score;
            StartCoroutine(addpoint(0.00001f));
				globalvariables.arrow = globalvariables.arrowpoints;
            half1=Instantiate(stawberry1,new Vector3(col.transform.position.x+0.48f,col.transform.position.y-0.25f,col.transform.position.z),col.transform.rotation);
            half2=Instantiate(stawberry2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        }
        if(!globalvariables.unlimitedarrowpower && col.gameObject.tag=="watermelon")
        {
        	Instantiate(watermelon_animation, col.transform.position, col.transform.rotation);
		    SoundEffectManager.acInstance.BlastSound();
            Destroy(col.gameObject);
            globalvariables.score=globalvariables.valueballoon;
            globalvariables.points+=globalvariables.score;
            StartCoroutine(addpoint(0.00001f));
				globalvariables.arrow = globalvariables.arrowpoints;
            half1=Instantiate(watermelon1,new Vector3(col.transform.position.x-0.58f,col.transform.position.y+0.51f,col.transform.position.z),col.transform.rotation);
            half2=Instantiate(watermelon2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        }
        if(!globalvariables.unlimitedarrowpower && col.gameObject.tag=="orange")
        {
        	Instantiate(orange_animation, col.transform.position, col.transform.rotation);
		    SoundEffectManager.acInstance.BlastSound();
            Destroy(col.gameObject);
            globalvariables.score=globalvariables.valueballoon;
            globalvariables.points+=globalvariables.score;
            StartCoroutine(addpoint(0.00001f));
				globalvariables.arrow = globalvariables.arrowpoints;
            half1=Instantiate(orange1,new Vector3(col.transform.position.x-0.48f,col.transform.position.y+0.4f,col.transform.position.z),col.transform.rotation);
            half2=Instantiate(orange2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        }
        // A quad hit removes the arrow only while arrowdecrease is set. check first updates the
        // arrow counters.
        if((globalvariables.arrowdecrease) && (col.gameObject.tag == "quad"))
		{
				check ();
				Destroy (this.gameObject); 
		}
        // Only this arrow's collider and script are removed, and its GameObject stays. It then
        // gets no more trigger events and no longer turns in Update.
        if(col.gameObject.tag=="bow")
        {
            Destroy(this.gameObject.GetComponent<Collider2D>());
            Destroy(this.gameObject.GetComponent<arrow>());
            
        }
        // This strips the other arrow's collider, so that arrow can no longer trigger anything.
        if(col.gameObject.tag=="arrow")
        {
			Destroy(col.gameObject.GetComponent<Collider2D>());
        }
		// A cutter hit ends play and spawns stoperanimation at the cutter's position.
		if (col.gameObject.tag == "cutter") 
		{
			Destroy (col.gameObject);
			globalvariables.isplaying = false;
			Instantiate (stoperanimation, col.transform.position, col.transform.rotation);
		}
		// Unlike cutter, stone and pendulum, a bomb hit leaves isplaying unchanged.
		if (col.gameObject.tag == "bomb") 
		{
			Destroy(col.gameObject);
			Instantiate(bomb_blast, col.transform.position, col.transform.rotation);
			Instantiate (bombanimation, this.transform.position,new Quaternion());
		}
		if (col.gameObject.tag == "stone") 
		{
			Destroy(col.gameObject);
			globalvariables.isplaying = false;
			Instantiate (stoneanimation, this.transform.position,new Quaternion());
		}
		if (col.gameObject.tag == "pendulum") 
		{
			Destroy(col.gameObject);
			globalvariables.isplaying = false;
			// The arrow is moved to a fixed local position, and the same numbers are then passed
			// to Instantiate as a world position. After drag has cleared the parent, the two are
			// the same.
			this.transform.localPosition = new Vector3 (2.64f, 5.24f, -1.0f);
			Instantiate (pendulumanimation, this.transform.localPosition,new Quaternion());
		}
		// While unlimited arrow power is on, these branches handle fruit instead of the ones above.
		// They never start addpoint or copy arrowpoints into arrow.
		if(globalvariables.unlimitedarrowpower)
		{
			// These branches use the same pieces and offsets as the first set. The score is
			// updated the same way, but the arrow counters are left alone.
			if(col.gameObject.tag=="apple")
        	{
		        Instantiate(apple_animation, col.transform.position, col.transform.rotation);
		        SoundEffectManager.acInstance.BlastSound();
	            Destroy(col.gameObject);
	            globalvariables.score=globalvariables.valueballoon;
	            globalvariables.points+=globalvariables.score;
	            half1=Instantiate(apple1,new Vector3(col.transform.position.x,col.transform.position.y-0.5f,col.transform.position.z),col.transform.rotation);
	            half2=Instantiate(apple2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        	}
       	 	if(col.gameObject.tag=="bannana")
        	{
		        Instantiate(banana_animation, col.transform.position, col.transform.rotation);
		        SoundEffectManager.acInstance.BlastSound();
	            Destroy(col.gameObject);
	            globalvariables.score=globalvariables.valueballoon;
	            globalvariables.points+=globalvariables.score;
	            half1=Instantiate(banana1,new Vector3(col.transform.position.x-0.14f,col.transform.position.y+0.69f,col.transform.position.z),new Quaternion());
	            half2=Instantiate(banana2,new Vector3(col.transform.position.x+0.44f,col.transform.position.y-0.32f,col.transform.position.z),new Quaternion());
        	}
        	if(col.gameObject.tag=="pineapple")
        	{
		        Instantiate(pineapple_animation, col.transform.position, col.transform.rotation);
		        SoundEffectManager.acInstance.BlastSound();
	        	Destroy(col.gameObject);
	            globalvariables.score=globalvariables.valueballoon;
	            globalvariables.points+=globalvariables.score;
	            half1=Instantiate(pineapple1,new Vector3(col.transform.position.x,col.transform.position.y+0.44f,col.transform.position.z),col.transform.rotation);
	            half2=Instantiate(pineapple2,new Vector3(col.transform.position.x,col.transform.position.y-0.58f,col.transform.position.z),col.transform.rotation);
        	}
        	if(col.gameObject.tag=="graphs")
        	{
		        Instantiate(graphs_animation, col.transform.position, col.transform.rotation);
		        SoundEffectManager.acInstance.BlastSound();
	        	Destroy(col.gameObject);
	            globalvariables.score=globalvariables.valueballoon;
	            globalvariables.points+=globalvariables.score;
	            half1=Instantiate(graphs1,new Vector3(col.transform.position.x,col.transform.position.y-0.87f,col.transform.position.z),col.transform.rotation);
	            half2=Instantiate(graphs2,new Vector3(col.transform.position.x,col.transform.position.y-1.87f,col.transform.position.z),col.transform.rotation);
	            half1=Instantiate(graphs3,new Vector3(col.transform.position.x,col.transform.position.y-2.87f,col.transform.position.z),col.transform.rotation);
	            half2=Instantiate(graphs4,new Vector3(col.transform.position.x,col.transform.position.y-3.87f,col.transform.position.z),col.transform.rotation);
        	}
        	if(col.gameObject.tag=="stawberry")
        	{
		        Instantiate(strawberry_animation, col.transform.position, col.transform.rotation);
		        SoundEffectManager.acInstance.BlastSound();
	            Destroy(col.gameObject);
	            globalvariables.score=globalvariables.valueballoon;
	            globalvariables.points+=globalvariables.score;
	            half1=Instantiate(stawberry1,new Vector3(col.transform.position.x+0.48f,col.transform.position.y-0.25f,col.transform.position.z),col.transform.rotation);
	            half2=Instantiate(stawberry2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        	}
        	if(col.gameObject.tag=="watermelon")
        	{
		        Instantiate(watermelon_animation, col.transform.position, col.transform.rotation);
		        SoundEffectManager.acInstance.BlastSound();
	            Destroy(col.gameObject);
	            globalvariables.score=globalvariables.valueballoon;
	            globalvariables.points+=globalvariables.score;
	            half1=Instantiate(watermelon1,new Vector3(col.transform.position.x-0.58f,col.transform.position.y+0.51f,col.transform.position.z),col.transform.rotation);
	            half2=Instantiate(watermelon2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        	}
        	if(col.gameObject.tag=="orange")
        	{
		        Instantiate(orange_animation, col.transform.position, col.transform.rotation);
		        SoundEffectManager.acInstance.BlastSound();
	            Destroy(col.gameObject);
	            globalvariables.score=globalvariables.valueballoon;
	            globalvariables.points+=globalvariables.score;
	            half1=Instantiate(orange1,new Vector3(col.transform.position.x-0.48f,col.transform.position.y+0.4f,col.transform.position.z),col.transform.rotation);
	            half2=Instantiate(orange2,new Vector3(col.transform.position.x,col.transform.position.y,col.transform.position.z),col.transform.rotation);
        	}
		}
  		}
		/// <summary>
		/// The value before the decrement is copied into arrow. With arrowpoints at 2, arrow
		/// becomes 2 and arrowpoints becomes 1. At 0 the guard still passes, giving -1, and only
		/// negative values stay unchanged.
		/// </summary>
		void check()
	{
			globalvariables.arrow = globalvariables.arrowpoints;
		if (globalvariables.arrowpoints >= 0) 
		{
			globalvariables.arrowpoints--;
		}
	}
	/// <summary>
	/// After the delay, this raises arrowpoints by one. It is started from the fruit branches used
	/// while unlimitedarrowpower is false.
	/// </summary>
	IEnumerator addpoint(float tym)
    {
        yield return new WaitForSeconds(tym);
        globalvariables.arrowpoints++;
    }
    /// <summary>
    /// After the delay, this lowers arrowpoints by one, with no lower bound.
    /// </summary>
    IEnumerator stoppoint(float tym)
    {
        yield return new WaitForSeconds(tym);
        globalvariables.arrowpoints--;
    }
}
