using UnityEngine;

public class MoveHexagon : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Offsets the object by 10 units on each axis once at start.
		transform.position +=  new Vector3(10f,10f,10f);
	}
}
