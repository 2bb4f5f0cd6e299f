/*
 * Spawns traffic. Two seconds after start, and then every 1.3 seconds, it picks one of nine car
 * prefabs at random. It creates that car unrotated at a random x between -2 and 2 and at y = 30.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class randomcreate : MonoBehaviour
{
	public virtual void Start()
	{
		this.InvokeRepeating("Lines", 2, 1.3f);
	}

	public virtual void Lines()
	{
		// The integer overload excludes 10, so i is 1 to 9 and each prefab has a one-in-nine
		// chance. Because i is stored boxed as object, the runtime equality helper does the
		// comparison.
		this.i = UnityEngine.Random.Range(1, 10);
		if (RuntimeServices.EqualityOperator(this.i, 1))
		{
			// The float overload includes both ends, so x can be exactly -2 or 2; each branch
			// draws its own x.
			UnityEngine.Object.Instantiate(this.car1, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 2))
		{
			UnityEngine.Object.Instantiate(this.car2, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 3))
		{
			UnityEngine.Object.Instantiate(this.car3, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 4))
		{
			UnityEngine.Object.Instantiate(this.car4, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 5))
		{
			UnityEngine.Object.Instantiate(this.car5, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 6))
		{
			UnityEngine.Object.Instantiate(this.car6, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 7))
		{
			UnityEngine.Object.Instantiate(this.car7, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 8))
		{
			UnityEngine.Object.Instantiate(this.car8, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
		if (RuntimeServices.EqualityOperator(this.i, 9))
		{
			UnityEngine.Object.Instantiate(this.car9, new Vector3(UnityEngine.Random.Range(-2f, 2f), 30f, 0f), Quaternion.Euler(0f, 0f, 0f));
		}
	}

	public GameObject car1;

	public GameObject car2;

	public GameObject car3;

	public GameObject car4;

	public GameObject car5;

	public GameObject car6;

	public GameObject car7;

	public GameObject car8;

	public GameObject car9;

	/// <summary>
	/// Holds the last draw between calls; only Lines reads it.
	/// </summary>
	public object i;
}
