/*
 * Runs the game-over screen. Each frame it shows the stored last and best scores. A mouse click is
 * raycast from the main camera, and the name of the object hit picks a scene load or an external
 * link.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class gameover : MonoBehaviour
{
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Music") != 1)
		{
			this.audio.Play();
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}
		this.Score.text = "Score: " + PlayerPrefs.GetInt("CurrentScore");
		this.HighScore.text = "High score: " + PlayerPrefs.GetInt("TopScore");
		if (Input.GetMouseButtonDown(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.rayCastHit))
			{
				if (this.rayCastHit.transform.name == "playagain")
				{
					Application.LoadLevel("gameScene");
				}
				if (this.rayCastHit.transform.name == "menu")
				{
					// The menu button goes through rate(), which may show the rating scene before
					// the menu.
					this.rate();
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

	public virtual void rate()
	{
		this.i = UnityEngine.Random.Range(1, 6);
		// Integer Random.Range excludes 6, so i is 1 to 5. The rating scene therefore appears
		// about one time in five, until the rate preference is set to 1.
		if (RuntimeServices.EqualityOperator(this.i, 2) && PlayerPrefs.GetInt("rate") != 1)
		{
			Application.LoadLevel("rate");
		}
		else
		{
			Application.LoadLevel("menu");
		}
	}

	private Ray ray;

	private RaycastHit rayCastHit;

	public TextMesh Score;

	public TextMesh HighScore;

	public object i;
}
