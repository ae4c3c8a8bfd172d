using System.Collections.Generic;
using UnityEngine;

// Orders the halos by their angle round the scene's centre.
public class ComparerGlows : IComparer<GameObject>
{
	public int Compare(GameObject a, GameObject b)
	{
		return angle(a).CompareTo(angle(b));
	}

	static double angle(GameObject halo)
	{
		Vector3 position = halo.transform.position;
		return System.Math.Atan2(position.y, position.x);
	}
}
