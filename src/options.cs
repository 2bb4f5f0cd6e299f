/*
 * Runs the options screen. Each frame it colors the sound object green when Music is not 1 and red
 * when it is. Clicks found by a camera raycast go back to the menu, flip the Music preference, or
 * open social links.
 */
using System;
using UnityEngine;

[System.Serializable]
public class options : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}
		if (PlayerPrefs.GetInt("Music") != 1)
		{
			this.soundS.renderer.material.color = Color.green;
		}
		else if (PlayerPrefs.GetInt("Music") == 1)
		{
			this.soundS.renderer.material.color = Color.red;
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.rayCastHit))
			{
				if (this.rayCastHit.transform.name == "back")
				{
					Application.LoadLevel("menu");
				}
				if (this.rayCastHit.transform.name == "music")
				{
					// Any value other than 1 counts as on, so this toggle always leaves Music at
					// exactly 0 or 1.
					if (PlayerPrefs.GetInt("Music") != 1)
					{
						PlayerPrefs.SetInt("Music", 1);
					}
					else
					{
						PlayerPrefs.SetInt("Music", 0);
					}
				}
				if (this.rayCastHit.transform.name == "facebook")
				{
					Application.OpenURL("https://www.facebook.com/examplestudio");
				}
				if (this.rayCastHit.transform.name == "google")
				{
					Application.OpenURL("https://plus.google.com/u/0/+ExampleStudio");
				}
				if (this.rayCastHit.transform.name == "twitter")
				{
					Application.OpenURL("https://twitter.com/examplestudio");
				}
			}
		}
	}

	private Ray ray;

	private RaycastHit rayCastHit;

	public GameObject soundS;
}
