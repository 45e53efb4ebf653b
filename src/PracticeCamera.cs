/*
 * Moves the camera each frame according to shared CrazyData flags, then turns it toward the
 * origin. With pBeat set it steps along z every 10 frames. With pTilt set it raises TILT every 200
 * frames, and TiltIt then glides it for 60 frames toward a random target from TiltVector, with
 * each axis clamped to ±TILTLIMIT.
 */
using UnityEngine;

public class PracticeCamera : MonoBehaviour {
	
	private Vector3 myTempPos;
	private bool beatDone = false;
	private Vector2 tiltMagnitude = new Vector2(0,0);
	private Vector2 LastVector = new Vector2(0,0);
	private int animateIteration = 0;
	// Use this for initialization
	void Start () {
		myTempPos = gameObject.transform.position;
		beatDone = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(CrazyData.pBeat)BeatIt ();
		if(CrazyData.pTilt)TiltIt ();
		if(CrazyData.pTilt && Time.frameCount%200 == 0)
		{
			if(!CrazyData.TILT)
				CrazyData.TILT = true;
		}
		gameObject.transform.LookAt(Vector3.zero);
		if(CrazyData.PAUSE)
		{
		}
	}
	
	
	private void BeatIt () {
		if(Time.frameCount%10==0)
		{
			myTempPos = gameObject.transform.position;
			// Alternating the sign means two beats leave z where it started.
			if(!beatDone)
			{
				myTempPos.z = myTempPos.z - CrazyData.BEATAMPLITUDE;
				gameObject.transform.position = myTempPos;
				beatDone = true;
			}else{
				myTempPos.z = myTempPos.z + CrazyData.BEATAMPLITUDE;
				gameObject.transform.position = myTempPos;
				beatDone = false;
			}
		}
		
	}
	private void TiltIt () {
		if (CrazyData.TILT)
		{
			if(animateIteration == 0)
			{
				// A target is drawn only when a glide starts, and a sixtieth of the difference is
				// added each frame: going from (L, L) to (-L, L), x moves by -2L/60 per frame.
				Vector2 newVector = TiltVector();
				tiltMagnitude = newVector - LastVector;
				LastVector = newVector;
			}
			Vector3 currentPos = gameObject.transform.position;
			currentPos.x += tiltMagnitude.x/60;
			currentPos.y += tiltMagnitude.y/60;
			if (currentPos.x < -(CrazyData.TILTLIMIT) || currentPos.x > CrazyData.TILTLIMIT)
			{
				// Dividing by the absolute value gives the sign, which snaps x to +TILTLIMIT or
				// -TILTLIMIT; y on the next line works the same way.
				currentPos.x = (currentPos.x/Mathf.Abs (currentPos.x))*CrazyData.TILTLIMIT;} 
			if (currentPos.y < -(CrazyData.TILTLIMIT) || currentPos.y > CrazyData.TILTLIMIT) {currentPos.y = (currentPos.y/Mathf.Abs (currentPos.y))*CrazyData.TILTLIMIT;}
			gameObject.transform.position = currentPos;
			animateIteration++;
			if (animateIteration>=60)
			{
				CrazyData.TILT = false;
				animateIteration = 0;
			}
		}
	}
	
	private Vector2 TiltVector()
	{
		int dir = 0;
		do
		{
			// The integer Random.Range excludes 6, giving 0 to 5, and the draw repeats until it
			// differs from LASTTILT; values 4 and 5 return the zero vector.
			dir = Random.Range(0,6);
		}while (dir==CrazyData.LASTTILT);
		CrazyData.LASTTILT = dir;
		if (dir==0) return new Vector2((CrazyData.TILTLIMIT),CrazyData.TILTLIMIT);
		if (dir==1) return new Vector2((-CrazyData.TILTLIMIT),CrazyData.TILTLIMIT);
		if (dir==2) return new Vector2((-CrazyData.TILTLIMIT),-(CrazyData.TILTLIMIT));
		if (dir==3) return new Vector2((CrazyData.TILTLIMIT),-(CrazyData.TILTLIMIT));
		return new Vector2 (0,0);
	}
	
	private void OnGui()
	{
	}
}
