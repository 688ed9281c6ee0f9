/*
 * Places the pick-up and drop-off markers for the current level at fixed world positions when the
 * scene starts.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour 
{

	public GameObject Vehicle,pick_point,drop_point,mid_point;
	// Use this for initialization
	void Start () {

		switch(StaticVariables.CurrentLevel)
		{
			// Only level 1 moves mid_point. Levels 2 to 5 share one pick and drop position, and
			// any other level leaves every marker where the scene put it.
			case 1:
				pick_point.transform.position=new Vector3(82.4f,1f,11.5f);
				mid_point.transform.position=new Vector3(59.5f,1f,27.6f);
				drop_point.transform.position = new Vector3 (50.9f, 1, 27);
				break;
			case 2:
				pick_point.transform.position=new Vector3(87.4f,1f,31.5f);
				drop_point.transform.position =new Vector3(73.1f,1,33.5f);
				break;
			case 3:
				pick_point.transform.position=new Vector3(87.4f,1f,31.5f);
				drop_point.transform.position = new Vector3(73.1f,1,33.5f);
				break;
		case 4:
				pick_point.transform.position=new Vector3(87.4f,1f,31.5f);
				drop_point.transform.position = new Vector3(73.1f,1,33.5f);
				break;
			case 5:
				pick_point.transform.position=new Vector3(87.4f,1f,31.5f);
				drop_point.transform.position = new Vector3(73.1f,1,33.5f);
				break;
		default:
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
