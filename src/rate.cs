/*
 * Runs the rating prompt. Escape or the menu object returns to the menu, while the rate object
 * opens the store listing and then returns.
 */
using UnityEngine;

[System.Serializable]
public class rate : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}
		if (Input.GetMouseButtonDown(0))
		{
			this.ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.ray, out this.rayCastHit))
			{
				if (this.rayCastHit.transform.name == "menu")
				{
					Application.LoadLevel("menu");
				}
				if (this.rayCastHit.transform.name == "rate")
				{
					// Setting rate to 1 stops the game-over screen from sending the player here
					// again.
					PlayerPrefs.SetInt("rate", 1);
					Application.OpenURL("market://details?id=com.examplestudio.zombie.plague");
					Application.LoadLevel("menu");
				}
			}
		}
	}

	private Ray ray;

	private RaycastHit rayCastHit;
}
