/*
 * Runs the in-game speed-up and score. From Start, Time.timeScale grows by 0.002 every 0.1 s and
 * TempScore gains 1 every 0.05 s, both counted in scaled time.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class startstats : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Time.timeScale = 1f;
			Application.LoadLevel("menu");
		}
		this.score.text = "Score: " + PlayerPrefs.GetInt("TempScore") + " meters";
		if (Time.timeScale < 1.8f)
		{
			// At a scale of 1 the pitch is 0.6. The pitch stops following the scale once it
			// reaches 1.8, after 400 increments.
			this.audio.pitch = Time.timeScale - 0.4f;
		}
	}

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Music") != 1)
		{
			this.audio.Play();
		}
		Time.timeScale = 1f;
		this.InvokeRepeating("velocity", 0, 0.1f);
		PlayerPrefs.SetInt("TempScore", 0);
		this.InvokeRepeating("Score", 0, 0.05f);
	}

	public virtual void velocity()
	{
		Time.timeScale += 0.002f;
	}

	public virtual void Score()
	{
		PlayerPrefs.SetInt("TempScore", PlayerPrefs.GetInt("TempScore") + 1);
	}

	public TextMesh score;
}
