using UnityEngine;

public class MoveTriangles : MonoBehaviour {

	// Use this for initialization
	private Vector3 directionToMove;
	
	void Start () {
		// Unit vector pointing away from the origin; an object exactly at the origin gets a zero
		// vector and never moves.
		directionToMove= transform.position - Vector3.zero;
		directionToMove = directionToMove.normalized;
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 1/30 of a unit outward per frame, so speed depends on frame rate.
		transform.position +=  directionToMove/30;
	}
}
