/*
 * Builds, once at Start, a circular outline on the attached EdgeCollider2D.
 */
using UnityEngine;

[RequireComponent(typeof(EdgeCollider2D))]
public class CircleEdgeCollider2D : MonoBehaviour {
	public float Radius = 1.0f; 
	public int NumPoints = 32; 
	private EdgeCollider2D EdgeCollider; 
	private float CurrentRadius; 
	void Start() 
	{ 
		CreateCircle(); 
	} 

	void CreateCircle() 
	{ 
		// One extra point repeats the first so the outline closes; with NumPoints 4 and Radius 1
		// the points run clockwise (0,1), (1,0), (0,-1), (-1,0), (0,1).
		Vector2[] Positions = new Vector2[NumPoints + 1]; 
		EdgeCollider = GetComponent<EdgeCollider2D>(); 

		for(int i = 0; i <= NumPoints; i++) 
		{ 
			float t = 2 * Mathf.PI / NumPoints * i; 
			Positions[i] = new Vector2(Mathf.Sin(t), Mathf.Cos(t)) * Radius; 
		} 
		EdgeCollider.points = Positions; 
		CurrentRadius = Radius; 
	} 
}
