/*
 * Empty MonoBehaviour: Start and Update both do nothing.
 */
using UnityEngine;

public class MusicLevel3 : MonoBehaviour {
	void Start () {
	}
	
	
	void Update () {
		
	}
}
