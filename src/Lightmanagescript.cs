/*
 * Flashes two lights in turn, switching every 0.3 seconds.
 */
using UnityEngine;

public class Lightmanagescript : MonoBehaviour {

	public GameObject light1, light2;
	// Use this for initialization
	void Start () {
		light2.SetActive(false);
		InvokeRepeating("ToggleLight",0.3f,0.3f);

	
	}

	void ToggleLight()
	{
		if(light1.activeSelf)
		{
			light1.SetActive(false);
				// Five toggles, an odd number, leave light2 flipped. Since light2 was off, it
				// turns on while light1 goes off, and the else branch does the reverse.
				for(int a = 0 ; a < 5 ; a++)
				{
					if(light2.activeSelf)
					{
					light2.SetActive(false);
					}
					else
					{
					light2.SetActive(true);
					}
				}
		}
		else
		{
			light2.SetActive(false);
				for(int b = 0 ; b < 5 ; b++)
				{
					if(light1.activeSelf)
					{
					light1.SetActive(false);
					}
					else
					{
					light1.SetActive(true);
					}
				}
		}
	}
}
