/*
 * Scrolls the object 0.2 units down per physics step and wraps it from below y = -80 back up to y
 * = 160.
 */
using UnityEngine;

[System.Serializable]
public class treemove : MonoBehaviour
{
	public virtual void Update()
	{
		if (transform.position.y < -80)
		{
			Vector3 position = this.transform.position;
			position.y = 160f;
			this.transform.position = position;
		}
	}

	public virtual void FixedUpdate()
	{
		transform.Translate(Vector3.down.normalized * 0.2f);
	}
}
