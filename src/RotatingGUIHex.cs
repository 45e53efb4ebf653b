/*
 * Turns the level-select hexagon by 60 degrees about the z axis whenever either static rotate flag
 * is set, then refreshes the level name, score labels and lock icon for the level that
 * CrazyData.SEQUENCE names. Start finds the labels by object name, selects level 1 and shows its
 * stored scores. Clockwise takes precedence when both flags are set. Both flags are cleared once a
 * turn finishes, so each time a flag is set the hexagon makes one turn.
 */
using UnityEngine;

public class RotatingGUIHex : MonoBehaviour {
	
	private int degreeIncrement = 4;
	private int degreeCounter;
	public static bool rotateClockwiseFlag=false;
	public static bool rotateAntiClockwiseFlag=false;
	public UILabel levelLabel;
	public UILabel bestScoreLabel;
	public UILabel lastScoreLabel;
	public UILabel startLabel;
	public UISprite lockIcon;
	void Start () {
		CrazyData.SEQUENCE = 1;
		levelLabel = GameObject.Find("levelLabel").GetComponent<UILabel>();
		lastScoreLabel = GameObject.Find("lastLabel").GetComponent<UILabel>();
		bestScoreLabel = GameObject.Find("bestLabel").GetComponent<UILabel>();
		startLabel = GameObject.Find("startLabel").GetComponent<UILabel>();
		lockIcon = GameObject.Find("lockIcon").GetComponent<UISprite>();
		lockIcon.enabled=false;
		lastScoreLabel.text = "Last: " + PlayerPrefs.GetFloat("lastScore1").ToString("F2") +"s";
		bestScoreLabel.text = "Best: " + PlayerPrefs.GetFloat("bestScore").ToString("F2") +"s";

	}
	
	// Update is called once per frame
	void Update () {
		if(rotateClockwiseFlag){
			// At 4 degrees a frame a turn lasts 15 frames: the counter reaches 60 on the fifteenth
			// frame, and on the sixteenth it becomes 64, so no rotation happens and the labels are
			// refreshed.
			degreeCounter+=degreeIncrement;
			if(degreeCounter<=60)
				transform.RotateAround(Vector3.forward, -degreeIncrement*Mathf.Deg2Rad);
		}
		else if(rotateAntiClockwiseFlag){
			degreeCounter+=degreeIncrement;
			if(degreeCounter<=60)
				transform.RotateAround(Vector3.forward, degreeIncrement*Mathf.Deg2Rad);
		}
		else
			degreeCounter=0;
		
		
		// Reached only on the frame a turn ends, because the flags are cleared inside and the
		// counter is reset on the next frame.
		if(degreeCounter > 60){
			if(rotateClockwiseFlag || rotateAntiClockwiseFlag){
				
				rotateClockwiseFlag=false;
				rotateAntiClockwiseFlag=false;
				if(CrazyData.SEQUENCE==0){
					levelLabel.text="Nutts";
					// Levels 0 and 2 are shown locked with a purchase prompt while their unlock
					// value is 0; level 1 has no lock.
					if(CrazyData.LEVEL_THREE==0){
						lastScoreLabel.text=string.Empty;
						bestScoreLabel.text= "Locked";
						startLabel.text="Tap To Purchase";
						lockIcon.enabled=true;
					}else{
						lastScoreLabel.text = "Last: " + PlayerPrefs.GetFloat("lastScore3").ToString("F2") +"s";
						bestScoreLabel.text = "Best: " + PlayerPrefs.GetFloat("bestScore3").ToString("F2") +"s";
						startLabel.text="Play";
						lockIcon.enabled=false;
					}
						
				}else if(CrazyData.SEQUENCE==1){
					levelLabel.text="Crazy";
					lastScoreLabel.text = "Last: " + PlayerPrefs.GetFloat("lastScore1").ToString("F2") +"s";
					bestScoreLabel.text = "Best: " + PlayerPrefs.GetFloat("bestScore").ToString("F2") +"s";
					startLabel.text="Play";
					lockIcon.enabled=false;
					
				}else if(CrazyData.SEQUENCE==2){
					levelLabel.text="Psycho";
					if(CrazyData.LEVEL_TWO==0){
						lastScoreLabel.text=string.Empty;
						bestScoreLabel.text= "Locked";
						startLabel.text="Tap To Purchase";
						lockIcon.enabled=true;
					}else{
						lastScoreLabel.text = "Last: " + PlayerPrefs.GetFloat("lastScore2").ToString("F2") +"s";
						bestScoreLabel.text = "Best: " + PlayerPrefs.GetFloat("bestScore2").ToString("F2") +"s";
						startLabel.text="Play";
						lockIcon.enabled=false;
					}
				}
				
				
				
				
			}
		}
	}
}
