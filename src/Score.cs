/*
 * Times the current run in seconds and keeps the in-memory high score for the level chosen by
 * CrazyData.SEQUENCE, which Start loads from that level's stored best.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	private GUITexture scoreCardBG;
	public static bool CanTapToStart=false;
	public static bool scoreCardUpdated;
	public UILabel ScoreLabel;
	// Use this for initialization
	void Start () {
		CrazyData.SCORE=0;
		ScoreLabel.text="Score: " + CrazyData.SCORE.ToString("F2");
		if(CrazyData.SEQUENCE==1){
			CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore");
		}
		if(CrazyData.SEQUENCE==2){
			CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore2");
		}
		if(CrazyData.SEQUENCE==0){
			CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore3");
		}
		CanTapToStart = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(CrazyData.PAUSE){
			if(CrazyData.SCORE>CrazyData.HIGHSCORE)
			{
				CrazyData.HIGHSCORE = CrazyData.SCORE;
			}
			if(!scoreCardUpdated){
			}
			
		}else{
			
			// The label shows the time before this frame's delta is added, so it runs one frame
			// behind.
			ScoreLabel.text = "Time: " + CrazyData.SCORE.ToString("F2");
			CrazyData.SCORE += Time.deltaTime;
		}
		
	}
	
}
