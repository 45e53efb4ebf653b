/*
 * Builds a stack of nested copies of one hexagon template, spins them each frame while growing the
 * copies nearest the queue head, and lets the player turn the template in steps tracked by
 * CrazyData.STATE. Touch or arrow keys start a turn in RotateOnTouch, and SmoothRotation finishes
 * it and changes STATE. After Update has moved everything, LateUpdate calls isCollisionOK on the
 * head. The head pauses the game once it nears the template's size; otherwise, if its state equals
 * STATE, it goes back to the tail at zero scale with a new state. myTransformQueue and myStatQueue
 * hold the copies and their states in the same order. While paused, InitInHex rebuilds the whole
 * stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HexWithTriangles : MonoBehaviour {
	
	/// <summary>
	/// One element, chosen by CrazyData.SEQUENCE, becomes the template in Start.
	/// </summary>
	public Transform[] myHexagons;
	/// <summary>
	/// The template instance: the player turns it, new copies are cloned from it, and its scale is
	/// the yardstick for every size threshold.
	/// </summary>
	Transform myTransform;
	public Transform myTriangles;
	int rotDir=1;
	/// <summary>
	/// Holds NOHEX+1 copies with the largest at the head; Rotate and isCollisionOK dequeue and
	/// re-enqueue, so the count never changes outside InitInHex.
	/// </summary>
	Queue<Transform> myTransformQueue;
	Queue<Transform> myTempQueue;
	/// <summary>
	/// Triangle objects spawned when a head copy is recycled; CrazyData.DELETEABLEHEX must match
	/// their count.
	/// </summary>
	Queue<Transform> toDeleteTransform;
	/// <summary>
	/// The state of each copy, in the same order as myTransformQueue; heads are dequeued and
	/// enqueued together.
	/// </summary>
	Queue<int> myStatQueue;
	Transform temp;
	float zRotate;
	bool touchDone;
	
	
	/// <summary>
	/// Static, so it is reset in Start; each recycled head adds one.
	/// </summary>
	public static int numOfHex=-3;
	public UILabel totalHex;
	
	
	bool hasShownAdd;
	
	bool smoothLeftRotate;
	bool smoothRightRotate;
	
	int[] mySequence;
	int sequenceIndex;
	int LastHexStat;
	
	
	/// <summary>
	/// Count turns in a row in one direction; a turn the other way resets the opposite counter, and
	/// more than 15 sets CHEATER.
	/// </summary>
	int leftCounter;
	int rightCounter;
	void Start(){
		numOfHex=-3;
		totalHex.text="TotelHex: "+numOfHex;
		
		
		leftCounter=0;rightCounter=0;
		
		hasShownAdd=true;
		sequenceIndex=0;
		mySequence=CrazyData.CrazySequence();
		zRotate=0f;
		
		myTransformQueue=new Queue<Transform>(3);
		myTempQueue=new Queue<Transform>(3);
		toDeleteTransform=new Queue<Transform>();
		myStatQueue=new Queue<int>(3);
		
		myTransform=(Transform)Instantiate(myHexagons[CrazyData.SEQUENCE],Vector3.zero,Quaternion.identity);
		myTransform.localScale=new Vector3(1f,1f,0.01f);
		touchDone=true;
		CrazyData.DELETEABLEHEX=0;	
		// With NOHEX at 2, scales HEXBUFF*2, HEXBUFF*1 and 0 are enqueued in that order, so the
		// head is the largest, and each copy is turned to match the current STATE.
		for(int i=CrazyData.NOHEX;i>=0;i--){
			temp=(Transform)Instantiate(myTransform,Vector3.zero,Quaternion.identity);
			temp.localScale=new Vector3(CrazyData.HEXBUFF*i,CrazyData.HEXBUFF*i,0.02f);
			temp.RotateAround(Vector3.forward,-CrazyData.SHIFTANGLE*CrazyData.STATE);
			myTransformQueue.Enqueue(temp);
			myStatQueue.Enqueue(CrazyData.STATE);
		}
		
	}
	
	
	
	/// <summary>
	/// While PAUSE holds, InitInHex runs on every frame and time is frozen; input is read before
	/// SmoothRotation so a turn begun this frame advances at once.
	/// </summary>
	void Update () {
		if(CrazyData.PAUSE){ 	
			InitInHex();
			hasShownAdd=true;
			Time.timeScale=0f;
		}
		else if(CrazyData.CHEATER){
			Time.timeScale=0f;
		}
		else {
			Time.timeScale=1f;
			Rotate();
			RotateOnTouch();	
			SpeedAndRotationControl();
			DeleteDestroyedHex();
			SmoothRotation();
			hasShownAdd=false;
			
			if(leftCounter>15 || rightCounter>15){
				CrazyData.CHEATER=true;
			}
			
		}	
		
	}
	
	float shiftLookup;
	/// <summary>
	/// Runs after Update, so the collision test sees this frame's growth and turns.
	/// </summary>
	void LateUpdate(){
		if(!CrazyData.PAUSE){ 
			isCollisionOK();}
	}
	
	void Rotate(){
		
		// ROTATIONSPEED is in degrees and is converted because this RotateAround overload takes
		// radians; rotDir flips the spin.
		zRotate=CrazyData.ROTATIONSPEED*Mathf.Deg2Rad;
		myTransform.RotateAround(myTransform.forward,rotDir*zRotate);
		
		for(int i=0;i<=CrazyData.NOHEX;i++){
			temp=myTransformQueue.Dequeue();
			temp.RotateAround(temp.forward,rotDir*zRotate);
			// Only the first MOVABLEHEX copies dequeued, those nearest the head, grow.
			if(i<=CrazyData.MOVABLEHEX-1)
				temp.localScale+=new Vector3(CrazyData.ANIMATIONSPEED,CrazyData.ANIMATIONSPEED,0f);
			
			myTransformQueue.Enqueue(temp);
		}
		
		if(sequenceIndex>=mySequence.Length){
			sequenceIndex=0;
		}
		
	}
	
	
	
	
	void RotateOnTouch(){
		// Touch needs SCORE above 0.2 and exactly one finger; the keys below need neither.
		if(CrazyData.SCORE>0.2f && Input.touchCount==1){
			
			Touch touch=Input.GetTouch (0);
			
			// touchDone lets one held touch start only one turn until it ends; as with the keys, no
			// touch starts a turn while one runs.
			if(touch.position.x>Screen.width/2 && touchDone && !smoothLeftRotate && !smoothRightRotate){
				smoothRightRotate=true;
				touchDone=false;
				leftCounter=0;
				rightCounter++;
			}
			if(touch.position.x<=Screen.width/2 && touchDone && !smoothLeftRotate && !smoothRightRotate){
				smoothLeftRotate=true;
				leftCounter++;
				rightCounter=0;
				touchDone=false;
			}
			// Only the Ended phase re-arms touch, so lifting the finger is needed before the next
			// turn.
			if(touch.phase==TouchPhase.Ended)
				touchDone=true;
			
		}
		
		if(Input.GetKeyDown("left") && !smoothLeftRotate && !smoothRightRotate){
			smoothLeftRotate=true;
			leftCounter++;
			rightCounter=0; 
		}
		if(Input.GetKeyDown("right") && !smoothLeftRotate && !smoothRightRotate){
			smoothRightRotate=true;
			rightCounter++;
			leftCounter=0;
		}
		
	}// end of RotateOnTouch
	
	/// <summary>
	/// Destroys pending triangles and all copies, then rebuilds the stack with STATE 0 and the
	/// template's current rotation, and restores the starting speeds.
	/// </summary>
	void InitInHex(){
		
		leftCounter=0;rightCounter=0;
		shiftLookup=0f;
		smoothLeftRotate=false;
		smoothRightRotate=false;
		mySequence=CrazyData.CrazySequence();
		// Relies on DELETEABLEHEX equalling the number of queued triangles, or Dequeue throws on
		// an empty queue.
		for ( int i=0;i<CrazyData.DELETEABLEHEX;i++)  
		{ 
			Destroy(toDeleteTransform.Dequeue().gameObject); 	
		} 
		for(int i=0;i<=CrazyData.NOHEX;i++){
			Destroy(myTransformQueue.Dequeue().gameObject);
			myStatQueue.Dequeue();
		}
		
		CrazyData.DELETEABLEHEX=0;
		myTransformQueue=new Queue<Transform>(3);
		
		myStatQueue=new Queue<int>(3);
		
		CrazyData.STATE=0;
		sequenceIndex=0;
		for(int i=CrazyData.NOHEX;i>=0;i--){
			temp=(Transform)Instantiate(myTransform,Vector3.zero,Quaternion.identity);
			temp.localScale=new Vector3(CrazyData.HEXBUFF*i,CrazyData.HEXBUFF*i,0.02f);
			// Copies take the template's rotation here, while Start turned them by STATE instead.
			temp.rotation=myTransform.rotation;
			myTransformQueue.Enqueue(temp);
			myStatQueue.Enqueue(CrazyData.STATE);
			
			sequenceIndex++;
			
			CrazyData.ANIMATIONSPEED=CrazyData.INITANIM;
			CrazyData.ROTATIONSPEED=CrazyData.INITROTA;
		}
		touchDone=true;
		
	}
	
	void animateInHex(){//disabled
		for(int i=0;i<=CrazyData.NOHEX;i++){
			Transform current=myTransformQueue.Dequeue();
			if(i<=CrazyData.MOVABLEHEX-1)
				current.localScale+=new Vector3(CrazyData.ANIMATIONSPEED,CrazyData.ANIMATIONSPEED,0f);
			myTempQueue.Enqueue(current);
		}
		myTransformQueue=myTempQueue;
	}
	
	/// <summary>
	/// MOVABLEHEX grows from 1 to 2 at 20% and from 2 to 3 at 40% of the template's scale; with
	/// template scale (1,1,0.01), magnitude about 1.414, the head reaches 20% at about 0.283.
	/// </summary>
	void isCollisionOK(){
		temp=myTransformQueue.Peek();
		int headState=myStatQueue.Peek();
		if(temp.localScale.magnitude>=myTransform.localScale.magnitude*0.2f && CrazyData.MOVABLEHEX==1){
			CrazyData.MOVABLEHEX=2;
		}
		else if(temp.localScale.magnitude>=myTransform.localScale.magnitude*0.4f && CrazyData.MOVABLEHEX==2){
			CrazyData.MOVABLEHEX=3;
		}
		
		// A head at 90% of the template's size ends the round.
		if(temp.localScale.magnitude>=myTransform.localScale.magnitude*0.9f)
			CrazyData.PAUSE=true;
		else
			if(CrazyData.STATE==headState){
				// Recycle: leave a triangle where the head was, shrink the head to zero scale and
				// send it to the tail.
				Quaternion orientation=temp.localRotation; 
				temp=myTransformQueue.Dequeue();
				CrazyData.DELETEABLEHEX++;
				// Counts one fewer growing copy; the line at the end keeps it at least 1.
				CrazyData.MOVABLEHEX--;
				Transform deleteH=(Transform)Instantiate(myTriangles,temp.position,temp.rotation);
				deleteH.localScale=temp.localScale;
				toDeleteTransform.Enqueue(deleteH);
				temp.localRotation=orientation;
				
				temp.localScale=new Vector3(0f,0f,0.02f);
				
				// Undoes the old state's turn, then applies the new one; old state 2 and new 5
				// give a net turn of -3*SHIFTANGLE. The head of myStatQueue is still the old state
				// because it is dequeued after this.
				temp.RotateAround(temp.forward,CrazyData.SHIFTANGLE*myStatQueue.Peek());
				temp.RotateAround(temp.forward,-CrazyData.SHIFTANGLE*mySequence[sequenceIndex]);
				
				myTransformQueue.Enqueue(temp);
				myStatQueue.Dequeue();
				myStatQueue.Enqueue(mySequence[sequenceIndex]);
				sequenceIndex++;
				
				// LightColors clears this flag after it changes colour.
				CrazyData.CHANGELIGHTCOLOR=true;
				numOfHex++;
				totalHex.text="TotelHex: "+numOfHex;
				
				
			}
		if(CrazyData.MOVABLEHEX<=0){ CrazyData.MOVABLEHEX=1;}
		
	}// end of isCollisionOK
	
	/// <summary>
	/// Speed swings between 0 and MAXROTA: at 0 the spin reverses, gets a new random maximum in [1,
	/// 2.5) and RINC turns positive; at the maximum RINC is negated so the speed falls.
	/// </summary>
	void SpeedAndRotationControl(){
		if(CrazyData.ROTATIONSPEED<=0){
			CrazyData.MAXROTA=UnityEngine.Random.Range(1f,2.5f);
			rotDir=-rotDir;
			CrazyData.RINC=Mathf.Abs(CrazyData.RINC);
			CrazyData.ROTATIONSPEED=CrazyData.ROTATIONSPEED+CrazyData.RINC;
		}
		if(CrazyData.ROTATIONSPEED>=CrazyData.MAXROTA){
			CrazyData.RINC=-CrazyData.RINC;
			CrazyData.ROTATIONSPEED=CrazyData.ROTATIONSPEED+CrazyData.RINC;
			
		}
		
		// Every 600 frames the growth speed rises by AINC while below MAXANIM; every 60 frames
		// RINC is added to the spin speed, which slows it when RINC is negative.
		if(Time.frameCount%600==0 &&CrazyData.MAXANIM>CrazyData.ANIMATIONSPEED)
			CrazyData.ANIMATIONSPEED=CrazyData.ANIMATIONSPEED+CrazyData.AINC;
		if(Time.frameCount%60==0 && CrazyData.MAXROTA>CrazyData.ROTATIONSPEED)
			CrazyData.ROTATIONSPEED=CrazyData.ROTATIONSPEED+CrazyData.RINC;
	}// end of SpeedAndRotationControl
	void DeleteDestroyedHex(){
		// When more than two triangles are waiting, one oldest is destroyed per frame.
		if(CrazyData.DELETEABLEHEX>2){
			Destroy(toDeleteTransform.Dequeue().gameObject);
			CrazyData.DELETEABLEHEX--;
		}
	} // end of DeleteDestroyedHex
	
	
	/// <summary>
	/// A turn adds DEG degrees a frame and ends on the first frame the total reaches 60; a DEG of 5
	/// takes 12 frames. STATE then steps down for left and up for right, wrapping within 0 to 5.
	/// </summary>
	void SmoothRotation(){
		if(smoothLeftRotate){
			shiftLookup=shiftLookup+CrazyData.DEG;
			myTransform.RotateAround(Vector3.forward,(CrazyData.DEG)*Mathf.Deg2Rad);
			
		}
		if(smoothRightRotate){
			shiftLookup=shiftLookup+CrazyData.DEG;
			myTransform.RotateAround(Vector3.forward,-(CrazyData.DEG)*Mathf.Deg2Rad);
		}
		if(shiftLookup>=60f && smoothLeftRotate){
			CrazyData.STATE--;
			if(CrazyData.STATE<0)CrazyData.STATE=5;
			smoothLeftRotate=false;
			shiftLookup=0f;
		}
		if(shiftLookup>=60f && smoothRightRotate){
			CrazyData.STATE++;
			if(CrazyData.STATE>5)CrazyData.STATE=0;
			smoothRightRotate=false;
			shiftLookup=0f;
		}
	}
	
	
}
