using UnityEngine;

public class CrazyStart : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// The tutorial always opens at its first step when this object starts.
		CrazyData.INSTRUCTION = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
