/*
 * Pops a fruit-tagged balloon when it touches an object tagged "balloonstoper". On a pop it spawns
 * that fruit's burst effect, plays the blast sound through SoundEffectManager.acInstance and
 * destroys the balloon. It then adds valueballoon to the shared globalvariables.points and spawns
 * the fruit's split pieces at fixed offsets from where the balloon was. The balloon's own tag
 * picks the branch, so one script serves every fruit prefab as long as the inspector slots for its
 * tag are filled. The tag strings "bannana" and "stawberry" must match the prefab tags and the
 * ones quadscript checks.
 */
using UnityEngine;

public class balloon : MonoBehaviour {

	public GameObject apple_animation;
	public GameObject orange_animation;
	public GameObject pineapple_animation;
	public GameObject strawberry_animation;
	public GameObject watermelon_animation;
	public GameObject graphs_animation;
	public GameObject banana_animation;
	GameObject half1;
	GameObject half2;
	public GameObject apple1;
	public GameObject apple2;
	public GameObject banana1;
	public GameObject banana2;
	public GameObject orange1;
	public GameObject orange2;
	public GameObject pineapple1;
	public GameObject pineapple2;
	public GameObject stawberry1;
	public GameObject stawberry2;
	public GameObject watermelon1;
	public GameObject watermelon2;
	public GameObject graphs1;
	public GameObject graphs2;
	public GameObject graphs3;
	public GameObject graphs4;


	void OnTriggerEnter2D(Collider2D col)
	{
		// Only a stopper's trigger pops the balloon; any other collider is ignored. The fruit
		// checks below are separate ifs, but a GameObject has one tag, so at most one branch runs
		// per contact.
		if(col.gameObject.tag =="balloonstoper")
		{
			if(gameObject.tag=="apple")
			{
				
				Instantiate(apple_animation, transform.position, transform.rotation);
                SoundEffectManager.acInstance.BlastSound();
                // Destroy only takes effect at the end of the frame, so transform.position is
                // still valid for the piece spawns below.
                Destroy(gameObject);
				// score is overwritten, not summed: it holds the last pop's value (valueballoon, 5
				// by default), and points grows by it, so three pops add 15.
				globalvariables.score = globalvariables.valueballoon;
				globalvariables.points +=globalvariables.score;


				// The first apple piece sits 0.5 below the balloon and the second exactly on it;
				// strawberry, watermelon and orange follow the same pattern with their own first
				// offset.
				half1 = Instantiate(apple1,new Vector3(transform.position.x,transform.position.y -.5f,transform.position.z) , transform.rotation);
				half2 = Instantiate(apple2, new Vector3(transform.position.x,transform.position.y, transform.position.z), transform.rotation);
			}


			if(gameObject.tag=="bannana")
			{
				Instantiate(banana_animation, transform.position, transform.rotation);
                SoundEffectManager.acInstance.BlastSound();
                Destroy(gameObject);
				globalvariables.score = globalvariables.valueballoon;
				globalvariables.points +=globalvariables.score;

				 // Banana pieces are given a default Quaternion rather than the balloon's
				 // rotation, at offsets (-0.14, +0.69) and (+0.44, -0.32).
				 half1 = Instantiate(banana1,new Vector3(transform.position.x - .14f,transform.position.y +.69f,transform.position.z) , new Quaternion());

				 half2 = Instantiate(banana2, new Vector3(transform.position.x +.44f,transform.position.y -.32f, transform.position.z), new Quaternion());

			}

			if(gameObject.tag=="pineapple")
			{
				Instantiate(pineapple_animation, transform.position, transform.rotation);
                SoundEffectManager.acInstance.BlastSound();
                Destroy(gameObject);

				globalvariables.score = globalvariables.valueballoon;
				globalvariables.points +=globalvariables.score;

				half1 = Instantiate(pineapple1,new Vector3(transform.position.x,transform.position.y +.44f,transform.position.z) , transform.rotation);

				half2 = Instantiate(pineapple2, new Vector3(transform.position.x,transform.position.y - .58f, transform.position.z), transform.rotation);
			}


			if(gameObject.tag=="graphs")
			{
				Instantiate(graphs_animation, transform.position, transform.rotation);
                SoundEffectManager.acInstance.BlastSound();
                Destroy(gameObject);
				globalvariables.score = globalvariables.valueballoon;
				globalvariables.points +=globalvariables.score;


				// Graphs split into four pieces stacked straight down one unit apart, at y offsets
				// -0.87, -1.87, -2.87 and -3.87 from the balloon.
				half1 = Instantiate(graphs1,new Vector3(transform.position.x,transform.position.y -.87f,transform.position.z) , transform.rotation);
				half2 = Instantiate(graphs2, new Vector3(transform.position.x,transform.position.y-1.87f, transform.position.z), transform.rotation);

				half1 = Instantiate(graphs3,new Vector3(transform.position.x,transform.position.y -2.87f,transform.position.z) , transform.rotation);
				half2 = Instantiate(graphs4, new Vector3(transform.position.x,transform.position.y-3.87f, transform.position.z), transform.rotation);
			}

			if(gameObject.tag=="stawberry")
			{
				Instantiate(strawberry_animation, transform.position, transform.rotation);
                SoundEffectManager.acInstance.BlastSound();
                Destroy(gameObject);

				globalvariables.score = globalvariables.valueballoon;
				globalvariables.points +=globalvariables.score;



				half1 = Instantiate(stawberry1,new Vector3(transform.position.x+.48f,transform.position.y -.25f,transform.position.z) , transform.rotation);
				half2 = Instantiate(stawberry2, new Vector3(transform.position.x,transform.position.y, transform.position.z), transform.rotation);
			}

			if(gameObject.tag=="watermelon")
			{
				Instantiate(watermelon_animation, transform.position, transform.rotation);
                SoundEffectManager.acInstance.BlastSound();
                Destroy(gameObject);

				globalvariables.score = globalvariables.valueballoon;
				globalvariables.points +=globalvariables.score;

				half1 = Instantiate(watermelon1,new Vector3(transform.position.x - .58f,transform.position.y +.51f,transform.position.z) , transform.rotation);
				half2 = Instantiate(watermelon2, new Vector3(transform.position.x,transform.position.y, transform.position.z), transform.rotation);
			}


			if(gameObject.tag=="orange")
			{
				Instantiate(orange_animation, transform.position, transform.rotation);
                SoundEffectManager.acInstance.BlastSound();
                Destroy(gameObject);
                globalvariables.score = globalvariables.valueballoon;
				globalvariables.points +=globalvariables.score;

				half1 = Instantiate(orange1,new Vector3(transform.position.x - .48f,transform.position.y + .4f,transform.position.z) , transform.rotation);
				half2 = Instantiate(orange2, new Vector3(transform.position.x,transform.position.y, transform.position.z), transform.rotation);
			}
		}
	}
}
