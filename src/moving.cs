/*
 * Controls the player object. Holding the mouse slides it sideways toward the raycast hit point,
 * with x kept between -3 and 3. The first collision ends the run: it saves the scores, plays crash
 * effects and, after a delay, loads the game-over scene.
 */
using System;
using System.Collections;
using Heyzap;
using UnityEngine;

[System.Serializable]
public class moving : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			HZInterstitialAd.Show();
			Application.LoadLevel("menu");
		}
		if (transform.position.x < -3)
		{
			Vector3 position = this.transform.position;
			position.x = -3f;
			this.transform.position = position;
		}
		if (transform.position.x > 3)
		{
			Vector3 position = this.transform.position;
			position.x = 3f;
			this.transform.position = position;
		}
		if (Input.GetMouseButton(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.rayCastHit))
			{
				// Moves at most 5 units per second toward the click's x, holding y at -2 and z at
				// 0.
				this.transform.position = Vector3.MoveTowards(this.transform.position, new Vector3(this.rayCastHit.point.x, -2f, 0f), 5 * Time.smoothDeltaTime);
			}
		}
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		// The collider stays during the wait below, so later touches are ignored.
		if (this.crashed)
		{
			yield break;
		}
		this.crashed = true;
		PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("TempScore"));
		if (PlayerPrefs.GetInt("CurrentScore") > PlayerPrefs.GetInt("TopScore"))
		{
			PlayerPrefs.SetInt("TopScore", PlayerPrefs.GetInt("CurrentScore"));
		}
		UnityEngine.Object.Instantiate(this.particle, this.transform.position, this.transform.rotation);
		if (PlayerPrefs.GetInt("Music") != 1)
		{
			this.audio.Play();
		}
		UnityEngine.Object.Destroy(this.gameObject.renderer, 0.2f);
		// The delay counts scaled time, which the speed-up has raised, so it ends sooner in real
		// time; the scale is then put back to 1.
		yield return new WaitForSeconds(1.8f);
		Time.timeScale = 1f;
		// AdCount alternates between 0 and 1, so an ad shows on every other crash, starting with
		// the first because an unset key reads 0.
		if (PlayerPrefs.GetInt("AdCount") == 0)
		{
			HZInterstitialAd.Show();
			PlayerPrefs.SetInt("AdCount", 1);
		}
		else if (PlayerPrefs.GetInt("AdCount") == 1)
		{
			PlayerPrefs.SetInt("AdCount", 0);
		}
		Application.LoadLevel("gameover");
	}

	private Ray ray;

	private RaycastHit rayCastHit;

	public GameObject particle;

	private bool crashed;
}
