/*
 * Moves the object 0.2 units along its local down each physics step and destroys it below y = -15.
 */
using UnityEngine;

[System.Serializable]
public class pushcars : MonoBehaviour
{
	public virtual void Update()
	{
		if (transform.position.y < -15)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void FixedUpdate()
	{
		transform.Translate(Vector3.down.normalized * 0.2f);
	}
}
