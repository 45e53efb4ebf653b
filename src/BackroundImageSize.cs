using UnityEngine;

public class BackroundImageSize : MonoBehaviour {
	private bool haveSetBackGround;
	// Use this for initialization
	void Start () {
		haveSetBackGround = false;
	}
	
	// Update is called once per frame
	void Update () {	
		
		// Latches true once, on the first frame count divisible by 10 after Start; it never
		// resets.
		if (Time.frameCount % 10 == 0  && !haveSetBackGround) 
			haveSetBackGround = true;
			
			
	}
	public void OnApplicationPause(bool pause){
		if(pause){
		}
		else{
		}
	}

	public void OnApplicationQuit(){
	}
}
