/*
 * Moves the ball backward along its local forward axis, once via Shot or each frame at the linked
 * manager's speed.
 */
using UnityEngine;

public class BallCtrl : MonoBehaviour {
	

	ShotBallManager ShotBallManagerPointer;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (ShotBallManagerPointer == null)
		{
			return;
		}


		// Overwrites velocity every frame, replacing any Shot speed.
		GetComponent<Rigidbody>().velocity = -transform.forward * ShotBallManagerPointer.GetShotSpeed();
	}

	public void Shot(float speed)
	{
		GetComponent<Rigidbody>().velocity = -transform.forward * speed;
	}

	public void SetShotBallManagerPointer(ShotBallManager com) 
	{
		ShotBallManagerPointer = com;
	}

}
