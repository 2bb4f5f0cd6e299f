/*
 * Spawns a copy of the line prefab at (0, 55, 2) right away and then every half second.
 */
using UnityEngine;

[System.Serializable]
public class crte : MonoBehaviour
{
	public virtual void Start()
	{
		this.InvokeRepeating("Lines", 0, 0.5f);
	}

	public virtual void Lines()
	{
		UnityEngine.Object.Instantiate(this.line, new Vector3(0f, 55f, 2f), Quaternion.Euler(0f, 0f, 0f));
	}

	public UnityEngine.GameObject line;
}
