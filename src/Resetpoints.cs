/*
 * Draws editor gizmos that join the object's descendant transforms with lines in hierarchy order,
 * marking each point after the first with a small wire sphere.
 */
using UnityEngine;
using System.Collections.Generic;

public class Resetpoints : MonoBehaviour {

	private List<Transform> path;
	
	private Color rayColor = Color.white;
	
	private void OnDrawGizmos()
	{
		Gizmos.color = rayColor;
		Transform[] Pathtransforms = GetComponentsInChildren<Transform>();
		// The list is rebuilt on every gizmo draw, so moved or added child points show at once;
		// the parent itself is skipped.
		path = new List<Transform> ();
		
		foreach(Transform pathTransform in Pathtransforms)
		{
			if(pathTransform != transform)
			{
				path.Add(pathTransform);
			}
		}
		
		for(int i =0; i< path.Count; i++)
		{
			Vector3 position = path[i].position;
			
			if(i>0)
			{
				Vector3 prevousPosition = path[i-1].position;
				Gizmos.DrawLine (prevousPosition,position);
				Gizmos.DrawWireSphere(position,0.1f);
			}
		}
	}
}
