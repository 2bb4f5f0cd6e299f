/*
 * Drives the main menu. It starts the ad SDK and plays the menu audio. It maps the name of a
 * clicked object, found by a raycast from the main camera, to a scene load, quitting, or a social
 * link.
 */
using Heyzap;
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour
{
	public virtual void Start()
	{
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		// A Music value of 1 means muted; any other value, including an unset key, plays the
		// audio.
		if (PlayerPrefs.GetInt("Music") != 1)
		{
			this.audio.Play();
		}
	}

	public virtual void Update()
	{
		// Escape quits the application, the same as clicking the Exit object.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.rayCastHit))
			{
				if (this.rayCastHit.transform.name == "play")
				{
					Application.LoadLevel("gamescene");
				}
				if (this.rayCastHit.transform.name == "Options")
				{
					Application.LoadLevel("options");
				}
				if (this.rayCastHit.transform.name == "Exit")
				{
					Application.Quit();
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
}
