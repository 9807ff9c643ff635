/*
 * Displays level progress as image segments whose alpha rises along the array; SetLevel hides
 * every segment, then shows the first level ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelProcessBar : MonoBehaviour {

	public Image[] LevelProcessBarImage;

	// Use this for initialization
	void Start () {
		float amount = 25.0f;
		foreach (Image img in LevelProcessBarImage)
		{
			img.color = new Color(1.0f, 1.0f, 1.0f, amount / 255.0f);
			// Alpha steps 25, 45, 65 of 255.
			amount += 20.0f;

		}

		SetLevel (1);
	}

	public void SetLevel(int level)
	{
		foreach (Image img in LevelProcessBarImage)
		{
			img.transform.gameObject.SetActive(false);
		}

		for (int i = 0; i < level; i++)
		{
			LevelProcessBarImage[i].transform.gameObject.SetActive(true);
		}
	}
}
