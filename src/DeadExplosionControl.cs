using UnityEngine;
using UnityEngine.UI;

public class DeadExplosionControl : MonoBehaviour {

	float AutoHideTimer;

	// Use this for initialization
	void Start () {
		AutoHideTimer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled frame time accumulates, so the effect removes itself one game second after Start.
		AutoHideTimer += Time.deltaTime;

		if (AutoHideTimer >= 1.0f)
		{
			Destroy(this.gameObject);
		}
	}
}
