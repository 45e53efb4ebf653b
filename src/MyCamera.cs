/*
 * Moves the camera each frame while keeping it aimed at the origin. It pulses along z, and at
 * times tilts toward a random corner. When the game state shows a pause or cheating, it switches
 * on the matching GUI component.
 */
using UnityEngine;

public class MyCamera : MonoBehaviour {
	Vector3 myTempPos;
	/// <summary>
	/// Alternates each beat between pushing z back and restoring it, so the camera returns to its
	/// start every 20 frames.
	/// </summary>
	bool beatDone;
	
	Vector2 tiltMagnitude;
	Vector2 LastVector;
	int animateIteration;
	// Use this for initialization
	void Start () {
		
		
		tiltMagnitude=new Vector2(0f,0f);
		LastVector=new Vector2(0f,0f);
		myTempPos=transform.position;
		beatDone=false;
	}
	
	
	void Update () {
		
		BeatIt();
		TiltIt();
		// Starts a tilt every 400th frame once SCORE passes 10, unless one is already running.
		if(CrazyData.SCORE>10f && Time.frameCount%400==0 && !CrazyData.TILT){
			CrazyData.TILT=true;	
		}
		
		// Aiming after the moves keeps the origin centred whatever the offset.
		transform.LookAt(Vector3.zero);
		
		if(CrazyData.PAUSE){GetComponent<ScoreCard>().enabled=true;}
		if(CrazyData.CHEATER){GetComponent<CheaterGUI>().enabled=true;}
		
	}
	
	void  BeatIt (){
		// With a BEATAMPLITUDE of 0.5, z goes down by 0.5 on one beat and back up on the next.
		if(Time.frameCount%10==0){
			myTempPos=transform.position;
			if(!beatDone){
				myTempPos.z=myTempPos.z-CrazyData.BEATAMPLITUDE;
				transform.position=myTempPos;
				beatDone=true;
			}	
			else{
				myTempPos.z=myTempPos.z+CrazyData.BEATAMPLITUDE;
				transform.position=myTempPos;
				beatDone=false;
			}
		}
	}// end of BeatIt
	
	void TiltIt(){
		if(CrazyData.TILT){
			if(animateIteration==0){
				// The offset for a tilt is computed once, at the start of each 60-frame tilt, from the
				// corner that the last tilt reached.
				Vector2 newVector=TiltVector();
				tiltMagnitude=newVector-LastVector;
				LastVector=newVector;
			}
			Vector3 currentPos=transform.position;
			currentPos.x+=(tiltMagnitude.x/60f);
			currentPos.y+=(tiltMagnitude.y/60f);
			
			if( currentPos.x<-CrazyData.TILTLIMIT || currentPos.x >CrazyData.TILTLIMIT){
				// Clamps each axis to plus or minus TILTLIMIT, keeping its sign.
				currentPos.x=(currentPos.x/Mathf.Abs(currentPos.x))*CrazyData.TILTLIMIT;
			}
			if( currentPos.y<-CrazyData.TILTLIMIT || currentPos.y >CrazyData.TILTLIMIT){
				currentPos.y=(currentPos.y/Mathf.Abs(currentPos.y))*CrazyData.TILTLIMIT;
			}
			transform.position=currentPos;
			animateIteration++;
			if(animateIteration >= 60){
				CrazyData.TILT=false;
				animateIteration=0;
			}
			
		}//else tilt is done!!
	}//end of TiltIt
	
	/// <summary>
	/// Picks a corner from 0 to 3 that differs from the last one, so a tilt always heads somewhere
	/// new.
	/// </summary>
	Vector2 TiltVector(){
		int dir=0;
		do{dir=UnityEngine.Random.Range(0,4);}
		while(dir==CrazyData.LASTTILT);
		CrazyData.LASTTILT=dir;
		if(dir==0){return new Vector2(CrazyData.TILTLIMIT,CrazyData.TILTLIMIT);}
		if(dir==1){return new Vector2(-CrazyData.TILTLIMIT,CrazyData.TILTLIMIT);}
		if(dir==2){return new Vector2(-CrazyData.TILTLIMIT,-CrazyData.TILTLIMIT);}
		if(dir==3){return new Vector2(CrazyData.TILTLIMIT,-CrazyData.TILTLIMIT);}
		return new Vector2(0f,0f);
	}
	void OnGui(){
	
	}
}
