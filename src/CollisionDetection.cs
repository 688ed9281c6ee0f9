/*
 * Runs one zone of a pick, mid and drop route, with the zone chosen by the collidername string set
 * on each instance. Entering the zone calls ShowToast, which shows that zone's message, activates
 * the next zone and marks the route sprites done. One second later HideToast swaps in a follow-up
 * message, which Hide clears after another second. Staying in the zone fills a bar that, once
 * full, activates PickPoint2 and switches to the fire camera. Reaching the drop after the pick
 * ends the level, and the instances share pick progress through PlayerPrefs.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
	/// <summary>
	/// Zone kind, matched exactly against Pick, Mid or Drop; any other value shows no toast.
	/// </summary>
	public string collidername;
	bool enterCollider;
	public GameObject PickPoint1;
	public GameObject PickPoint2;
	public SpriteRenderer[] point;
	public Sprite missionDone;

	public GameObject MidPoint;
	public GameObject DropPoint;
	public Transform Vehicle;
	public GameObject pickToast;
	public GameObject midToast;
	public GameObject dropToast;
	public GameObject refillToast;
	public GameObject unloadToast;
	public TextMesh TimerText;
	public GameObject GameComplete;
	public GameObject GameOver;
	int CountSeconds;
	float initialTime;
	float restSeconds;
	int roundedRestSeconds;
	int seconds;
	int minutes;
	string textTimeString;
	bool check_pick;
	bool check_mid;







	public GameObject Bar; 
	public GameObject yellowBar;
	public float scaling;
	public bool waterFill;
	public bool CheckFireTarget;

	public GameObject inCamera;
	public GameObject outCamera;
	public GameObject fireCamera;
void Start () {
		check_pick = false;
		// Starts true in every zone, so the drop only needs the stored pick flag.
		check_mid = true;
		// Clears the stored pick flag at the start of each level. Only the Pick zone does, as
		// the other zones start when first shown, after the pick.
		if (string.Compare(collidername,"Pick") == 0)
			PlayerPrefs.SetInt("check_pick", 0);

	}
	void OnCollisionEnter(Collision col) {
		if (col.collider.tag == "Truck") {
			
			Debug.Log("collsion Truck");
			
		}
	}

	void OnCollisionStay(Collision col) {
				
			
		
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Any collider entering starts the zone, since no tag is checked.
	/// </summary>
	void OnTriggerEnter(Collider other){
		enterCollider =true;
		ShowToast();
	}

	void OnTriggerStay(Collider other){
		
		Bar.SetActive (true);
		// Fills by 0.02 on each physics step; scaling is never reset here, so once it is full
		// every later stay takes the else branch.
		if(scaling<1f)
		{
			this.scaling =this.scaling +0.02f;

		this.yellowBar.transform.localScale=new Vector3(scaling , 1,1);
		}

		else
		{
			Bar.SetActive (false);
			if (waterFill == false)
			{
				
				PickPoint2.SetActive(true);
				this.waterFill=true;
				this.CheckFireTarget=true;
			}
			

		
	     // Works as a one-shot: it is set true just above on the first full bar and cleared here,
	     // so the camera switch happens once.
	     if(CheckFireTarget==true)
	     {	
	     	CheckFireTarget=false;
	     	inCamera.SetActive(false);
			outCamera.SetActive(false);
			fireCamera.SetActive(true);

	     }


		}
	}

	void OnTriggerExit(Collider other){
		print("Trigger Exit");
		Debug.Log("Exit Collider: " + other);
	}

	void ShowToast() {

		if (string.Compare(collidername,"Pick") == 0) {
			TimerText.active = true;
			// Saved so the Drop zone, a separate instance whose own check_pick stays false, can
			// see that the pick happened.
			PlayerPrefs.SetInt("check_pick", 1);
			// Keeps a repeat entry into the pick zone from repeating the toast and the point
			// activation.
			if(check_pick == false){
			Debug.Log("CollisionDetection: Pick");
			this.pickToast.SetActive(true);
			Debug.Log("CollisionDetection: Pick check_pick: "+ check_pick);
			check_pick = true;
			Debug.Log("CollisionDetection: Mid True");
			MidPoint.SetActive(true);

			point[0].sprite = missionDone;
			point[1].sprite = missionDone;
			point[2].sprite = missionDone;
			point[3].sprite = missionDone;

			}
			
		} 
		else if (string.Compare(collidername,"Mid") == 0) {
			Debug.Log("CollisionDetection: Mid");
			this.midToast.SetActive(true);
			// The Pick zone's HideToast reads this key: 1 shows refill, and anything else,
			// including an unset key that reads as 0, shows unload.
			PlayerPrefs.SetInt("Mid", 0);
			check_mid = true;
			Debug.Log("Drop True");
			DropPoint.SetActive(true);
			point [0].sprite = missionDone;
			point [1].sprite = missionDone;
			point [2].sprite = missionDone;
			point [3].sprite = missionDone;
		}
		else if (string.Compare(collidername,"Drop") == 0){
			Debug.Log("CollisionDetection: Drop");
			// Reads the stored flag rather than this instance's own field, which only the Pick
			// zone's instance sets.
			check_pick = PlayerPrefs.GetInt("check_pick") == 1;
			Debug.Log("CollisionDetection: Drop check_pick: "+ check_pick);
			Debug.Log("CollisionDetection: Drop check_mid:"+ check_mid );
			if (check_pick && check_mid) {
				PickPoint2.SetActive(false);
				this.dropToast.SetActive(true);
			
			point [0].sprite = missionDone;
			point [1].sprite = missionDone;
			point [2].sprite = missionDone;
			point [3].sprite = missionDone;

			}
		}
		// Invoke uses scaled time, so HideToast runs one second after entry unless the game is
		// paused.
		Invoke ("HideToast", 1f);
	}

	void HideToast() {

		if (string.Compare(collidername,"Pick") == 0) {
			pickToast.SetActive(false);
			if (PlayerPrefs.GetInt("Mid") == 1)
			{
				refillToast.SetActive(true);
			}
			else
			{
				unloadToast.SetActive(true);
			}
			
			Invoke ("Hide", 1f);
		}
		else if (string.Compare(collidername,"Mid") == 0) {
			midToast.SetActive(false);
			unloadToast.SetActive(true);
			Invoke ("Hide", 1f);
		}
		else if (string.Compare(collidername,"Drop") == 0 && check_pick && check_mid ) {
			dropToast.SetActive (false);
			// Setting timeScale to 0 freezes the game behind the completion screen.
			Time.timeScale = 0;
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
			GameComplete.SetActive(true);
			// Clears the stored pick so the next level starts without it.
			PlayerPrefs.SetInt("check_pick", 0);
			// Adds this level's Coin to the saved TotalCoin; for example, 120 + 30 gives 150.
			PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + PlayerPrefs.GetInt("Coin"));
			// Unlocks only when finishing the highest unlocked level: with Unlocked at 3 and
			// Current at 3, 4 is saved, while replaying level 2 changes nothing.
			if(StaticVariables.UnlockedLevel == StaticVariables.CurrentLevel){
				StaticVariables.UnlockedLevel++;
				PlayerPrefs.SetInt("UnlockedLevel",StaticVariables.UnlockedLevel);
			}
		}
	}

	void Hide() {
		unloadToast.SetActive(false);
		refillToast.SetActive(false);
	}



	}
