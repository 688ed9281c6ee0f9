/*
 * Each particle collision with the object named Cube lowers the Fire emitter's maxEmission; once
 * it is no longer above zero, the next collision marks the game complete and destroys Cube.
 */
using UnityEngine;

public class FireStop : MonoBehaviour {
	public ParticleEmitter fireParticle;

	// Use this for initialization
	void Start () {
		fireParticle = GameObject.Find("Fire").GetComponent<ParticleEmitter>();
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnParticleCollision(GameObject hittingObj) {
        print("Hitting Object " + hittingObj.name);
        if (hittingObj.name == "Cube")
        {
            if (fireParticle.maxEmission > 0)
            {
                // A maxEmission of 2 takes four hits to reach 0; the fifth hit ends the game.
                fireParticle.maxEmission = fireParticle.maxEmission - .5F;
            }
            else
            {
                GamePlayBehaviour.gameComplete = true;
                Destroy(hittingObj);
            }
        }
    }
}
