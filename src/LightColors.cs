/*
 * Shifts the attached Light through a fixed cycle of 23 colours, one step each time
 * HexWithTriangles recycles a hexagon and raises CHANGELIGHTCOLOR.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LightColors : MonoBehaviour {
	
	/// <summary>
	/// A colour is dequeued, applied and re-enqueued, so the list loops forever in order.
	/// </summary>
	Queue<Color> myLightColors;


	void Start () {
		// 28 is only the starting capacity; 23 colours are added.
		myLightColors=new Queue<Color>(28);
		
		myLightColors.Enqueue(new Color(139f/255f , 0f, 0f));
		myLightColors.Enqueue(new Color(139f/255f , 10f/255f, 0f));
		myLightColors.Enqueue(new Color(139f/255f , 20f/255f, 0f));
		myLightColors.Enqueue(new Color(139f/255f , 40f/255f, 0f));
		myLightColors.Enqueue(new Color(139f/255f , 90f/255f, 0f));
		myLightColors.Enqueue(new Color(139f/255f , 114f/255f, 0f));
		myLightColors.Enqueue(new Color(139f/255f , 139f/255f, 0f));
		myLightColors.Enqueue(new Color(114f/255f , 139f/255f, 0f));
		myLightColors.Enqueue(new Color(90f/255f , 139f/255f, 0f));
		myLightColors.Enqueue(new Color(40f/255f , 139f/255f, 0f));
		myLightColors.Enqueue(new Color(0f , 139f/255f, 0f));
		myLightColors.Enqueue(new Color(0f , 139f/255f, 20f/255f));
		myLightColors.Enqueue(new Color(0f , 139f/255f, 60f/255f));
		myLightColors.Enqueue(new Color(0f , 139f/255f, 90f/255f));
		myLightColors.Enqueue(new Color(0f , 139f/255f, 139f/255f));
		myLightColors.Enqueue(new Color(0f , 110f/255f, 139f/255f));
		myLightColors.Enqueue(new Color(0f , 90f/255f, 139f/255f));
		myLightColors.Enqueue(new Color(0f , 60f/255f, 139f/255f));
		myLightColors.Enqueue(new Color(0f , 40f/255f, 139f/255f));
		myLightColors.Enqueue(new Color(100f/255f , 0f, 139f/255f));
		myLightColors.Enqueue(new Color(139f/255f , 0f, 139f/255f));
		myLightColors.Enqueue(new Color(139f/255f , 0f, 90f/255f));
		myLightColors.Enqueue(new Color(139f/255f , 0f, 40f/255f));
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is left set while paused, so the step happens once play resumes.
		if(CrazyData.CHANGELIGHTCOLOR && !CrazyData.PAUSE){
			Color temp=myLightColors.Dequeue();
			transform.GetComponent<Light>().color=temp;
			myLightColors.Enqueue(temp);
			CrazyData.CHANGELIGHTCOLOR=false;
		}
	}
}
