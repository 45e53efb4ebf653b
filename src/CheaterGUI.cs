/*
 * Draws a centred notice with one button every GUI pass while the component is enabled. Pressing
 * the button clears CrazyData.CHEATER, pauses the game, disables this component, and increments
 * and saves a counter in PlayerPrefs.
 */
using UnityEngine;

public class CheaterGUI : MonoBehaviour {
	public GUISkin newSkin;
	void Start () {
	
	}

	void Update () {
	
	}

	private void	showCheaterGUI(){
		GUI.Label(new Rect(Screen.width/2 - 300,Screen.height/2 - 100,600,200),"Dear user we hope you have not gone crazy already! but we have detected that you are not playing normally. You need to play tutorial if you don't know how to play.");
		if(GUI.Button(new Rect(Screen.width/2 - 150, Screen.height/2 + 150, 300, 50), "Start Over")) {
			CrazyData.CHEATER = false;
			CrazyData.PAUSE = true;
			// Once disabled, OnGUI stops being called, so the notice disappears.
			this.GetComponent<CheaterGUI>().enabled=false;
			FlurryUpdate1.beComeCheater++;
			PlayerPrefs.SetInt("beComeCheater",FlurryUpdate1.beComeCheater);
			Debug.Log("Cheater"+FlurryUpdate1.beComeCheater);
		}
	}
	
	void OnGUI()
	{
		GUI.skin = newSkin;
		showCheaterGUI(); 
		
		
	}
}
