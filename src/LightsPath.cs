using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AdSystem;

public class LightsPath : MonoBehaviour {

	public GameObject prelight;
	public float dis;
	public int amount;
	public Vector2 diraction;
	/// <summary>
	/// Shared by all instances. The first Start of each load fills it with objects tagged "Glow",
	/// and later ones append.
	/// </summary>
	public static List<GameObject> halos = null;  
	public Material mat1;
	public Material mat2;
	
	bool isTweenOne = true;

	static bool isStart;



	void Start () 
	{
		if (!isStart) 
		{
			halos = new List<GameObject> (GameObject.FindGameObjectsWithTag("Glow"));
			// Sorting waits for end of frame so halos added by other paths' Start in the same
			// frame are included.
			StartCoroutine(sortPos());
			isStart = true;
		}

		GameObject halo = null;
		for (int i = 0; i < amount; i++) 
		{ 
			halo = Instantiate (prelight) as GameObject;
			halo.transform.parent = transform.parent;
			halo.transform.localScale = Vector3.one;
			// Halo i sits dis * i along diraction from this object.
			halo.transform.localPosition = transform.localPosition + new Vector3(dis * i * diraction.x, dis * i * diraction.y);
			halo.GetComponentInChildren<UITexture>().material = isTweenOne ? mat1 : mat2;
			// Takes the prefab's second child, so prelight needs at least two children.
			halos.Add(halo.transform.GetChild(1).gameObject);
			isTweenOne = !isTweenOne;
		}
	}

	IEnumerator sortPos()
	{
		yield return new WaitForEndOfFrame(); 
		halos.Sort (new ComparerGlows ());
	}

	// A new load of the scene starts the list again.
	void OnDestroy()
	{
		isStart = false;
	}
		
}
