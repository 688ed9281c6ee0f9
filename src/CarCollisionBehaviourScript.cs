/*
 * Drives a two-stage water mission on the car: while the car sits in a trigger, OnTriggerStay
 * fills a progress bar by growing scaling, and Update turns a full bar into the next stage. The
 * first full bar marks the tank filled and moves the active pick point. The second snaps the car
 * to a final pose and swaps the driving controls for fire controls. After that, touching the fire
 * button through the HUD camera spawns a water spray, and leaving a trigger early throws away a
 * partial fill.
 */
using UnityEngine;

public class CarCollisionBehaviourScript : MonoBehaviour
{


public GameObject PickPoint1;
public GameObject PickPoint2;
public Camera HudCamera;
public GameObject prefab;
public GameObject waterPoint;
public GameObject FinalPosOBj;
	public GameObject Bar; 
	public GameObject yellowBar;
	/// <summary>
	/// Progress of the current fill, from 0 to 1, and also the x scale of yellowBar; the trigger
	/// callbacks raise it and Update reads and resets it.
	/// </summary>
	public float scaling;
	/// <summary>
	/// Stage flags: waterFill turns true after the first full bar and CheckFireTarget after the
	/// second, and together they choose which stage the bar feeds.
	/// </summary>
	public bool waterFill;
	public bool CheckFireTarget;

	public GameObject inCamera;
	public GameObject outCamera;
	public GameObject fireCamera;
public GameObject EasyTouch;
public GameObject joystick;
public GameObject racePedal;
public GameObject brakePedal;
public GameObject cameraBtn;
public GameObject gearBox;
public GameObject Steering;
public GameObject FireBtn;

public GameObject waterFall;

/// <summary>
/// True while inside a trigger; Update uses it to drop a bar that is only partly filled.
/// </summary>
public bool EnterCollision;

public GameObject CollisionAudio;


	// Use this for initialization
void Start()
{
	
}

// Update is called once per frame
void Update () {
{
    	
    	
    	for(int i = 0;i < Input.touchCount;++i) 
    	{
   			Touch t = Input.GetTouch(i);
   			// Touches are cast through the HUD camera, so the hits compared below are HUD
   			// colliders such as FireBtn.
   			Ray RayCast = HudCamera.ScreenPointToRay(t.position);
   			RaycastHit RayHit;
 
   			if(Physics.Raycast(RayCast, out RayHit)) 
   			{
      				//When screen is begin to touch.
      				if(t.phase == TouchPhase.Began) 
      				{
         			Debug.Log("touchBeginFunctions");
	      			if (RayHit.collider.gameObject == FireBtn){


	      					// The spray spawns at waterPoint's pose and is parented to the object
	      					// named Object001 so it moves with it; the reference is kept so it can
	      					// be destroyed later.
	      					this.waterFall = (GameObject)Instantiate(prefab, waterPoint.transform.position, waterPoint.transform.rotation);
     						this.waterFall.transform.parent = GameObject.Find("Object001").transform;
	      					RayHit.collider.gameObject.SetActive(false);
							if (!this.CollisionAudio.activeSelf){
								this.CollisionAudio.SetActive(true);
							}
							print("Button Tap" + RayHit.collider.gameObject);
	      			}
      			}
                         


        		//When the screen touch end.
      			if( t.phase == TouchPhase.Ended )
       			{
      				if (RayHit.collider.gameObject == FireBtn){
      					Destroy(this.waterFall);
      				}
					

			  		Debug.Log("touchEndFunctions");
         		}
         	
                         
			     		
      			if(t.phase != TouchPhase.Ended)
			  	{
			        Debug.Log("continousTouchFunctions");
			  	}
			   		
      		}
		}
		      }

		
		     	// This runs on every frame while the static flag stays set, so the spray stays
		     	// removed and the audio stays off for the rest of the game.
		     	if (GamePlayBehaviour.gameComplete == true){
		      		Destroy(this.waterFall);
		      		this.CollisionAudio.SetActive(false);
 		     	}




		      // Stage one: a full bar marks the tank filled, shrinks the bar back to zero width
		      // and moves the target from PickPoint1 to PickPoint2.
		      if(this.waterFill== false)
		{
			if(scaling>= 1f)
				{
					this.waterFill= true;
					this.scaling=0f;
					yellowBar.transform.localScale=new Vector3( 0 , 1,1);
					this.Bar.SetActive (false);
					this.PickPoint1.SetActive(false);
					this.PickPoint2.SetActive(true);
				}
		}
		else if(CheckFireTarget==false)
		{
			// Stage two runs only after stage one: it snaps the car to FinalPosOBj and swaps the
			// driving UI and cameras for the fire UI and camera.
			if(scaling>= 1f)
				{
					transform.position = FinalPosOBj.transform.position;
					transform.rotation = FinalPosOBj.transform.rotation;
					// Vector3.Lerp clamps t to 1, so this yields Vector3.zero and stops the car.
					transform.gameObject.rigidbody.velocity = Vector3.Lerp(transform.position, Vector3.zero, 2f);
					this.CheckFireTarget=true;
					this.scaling=0f;
					this.yellowBar.transform.localScale=new Vector3( 0 , 1,1);
					this.Bar.SetActive (false);
					this.PickPoint2.SetActive(false);
					this.EasyTouch.SetActive(true);
					this.joystick.SetActive(true);
					this.inCamera.SetActive(false);
					this.outCamera.SetActive(false);
					this.fireCamera.SetActive(true);
					this.racePedal.SetActive(false);
					this.brakePedal.SetActive(false);
					this.cameraBtn.SetActive(false);
					this.gearBox.SetActive(false);
					this.Steering.SetActive(false);
					this.FireBtn.SetActive(true);
				}
		}
		// Outside a trigger a partial fill is lost, so the stay must be unbroken; for example,
		// leaving at scaling 0.6 resets it to 0. A full bar is left for the stage branches above.
		if (EnterCollision == false && scaling > 0f && scaling < 1f){
			this.scaling=0f;
			this.yellowBar.transform.localScale=new Vector3( 0 , 1,1);
			this.Bar.SetActive (false);
		}


		}
		void  OnTriggerEnter (Collider other) 
		{
		   EnterCollision = true;
		  print("Enter Collision" + EnterCollision);
		}
		void OnTriggerStay(Collider other) 
		{
		  EnterCollision = true;
		  print("Enter Collision" + EnterCollision);
		    print("Name coll" + collider.name);
		     if(this.waterFill== false)
		     {
		     	this.Bar.SetActive (true);
		     	if(scaling<1f)
		     	{
		     		// Grows by 0.02 on each physics step spent inside the trigger, so about 50
		     		// steps fill the bar; it stops at 1 and Update makes the stage switch.
		     		this.scaling =this.scaling +0.02f;

				this.yellowBar.transform.localScale=new Vector3(scaling , 1,1);
		     	}
		     }
		     else if(CheckFireTarget==false)
		     {
		     	

		      		// Same fill for stage two; once both flags are true, staying in a trigger does
		      		// nothing.
		      		this.Bar.SetActive (true);
		     	if(scaling<1f)
		     	{
		     		this.scaling =this.scaling +0.02f;

				this.yellowBar.transform.localScale=new Vector3(scaling , 1,1);
		     	}
		     }
		}



		void OnTriggerExit(Collider other) 
		{
		  // Cleared on exit so that Update can drop an unfinished fill.
		  EnterCollision = false;
		  print("Enter Exit" + EnterCollision);
		}




}
