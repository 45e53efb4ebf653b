/*
 * Shows and stores the last and best times for the finished run. Start seeds HIGHSCORE from the
 * level 1 best. Each frame Update writes SCORE as the last time for the level in
 * CrazyData.SEQUENCE, then either saves it as that level's best or reloads the stored best, and
 * updates both labels.
 */
using UnityEngine;

public class ScoreCardNGUI : MonoBehaviour {

	public UILabel bestScoreLabel;
	public UILabel lastScoreLabel;
	
	public UILabel bestScoreLabel2;
	public UILabel lastScoreLabel2;
	
	public UILabel bestScoreLabel3;
	public UILabel lastScoreLabel3;
	
	public static float bestScore;
	public static float bestScore2;
	public static float bestScore3;
	
	
	void Start () {		
		lastScoreLabel = GameObject.Find("lastLabel").GetComponent<UILabel>();
		bestScoreLabel = GameObject.Find("bestLabel").GetComponent<UILabel>();
		
		CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore");
		
		lastScoreLabel.text = "Last: " + CrazyData.SCORE.ToString("F2")+"s";
		bestScoreLabel.text = "Best: " + CrazyData.HIGHSCORE.ToString("F2")+"s";
	}
	
	// Update is called once per frame
	void Update () {
		// Keys by sequence: 1 uses lastScore1 and bestScore, 2 uses lastScore2 and bestScore2, and
		// 0 uses lastScore3 and bestScore3.
		if(CrazyData.SEQUENCE==1){
			lastScoreLabel.text = "Last: " + CrazyData.SCORE.ToString("F2")+"s";
			PlayerPrefs.SetFloat("lastScore1",CrazyData.SCORE);
			
			
	
			if(CrazyData.SCORE > CrazyData.HIGHSCORE)
			{
				CrazyData.HIGHSCORE = CrazyData.SCORE;
				PlayerPrefs.SetFloat("bestScore",CrazyData.HIGHSCORE);
				// Reading back the value just written leaves HIGHSCORE equal to SCORE; for
				// example, 12.5 against a stored 10 saves 12.5 and shows "Best: 12.50s".
				CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore");
				bestScoreLabel.text = "Best: " + CrazyData.HIGHSCORE.ToString("F2")+"s";
				
			}else{
				// When SCORE does not beat it, HIGHSCORE is replaced by the stored best for this
				// level, so the next frame compares against that value.
				CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore");
				bestScoreLabel.text = "Best: " + CrazyData.HIGHSCORE.ToString("F2")+"s";
			}
		}
		
		if(CrazyData.SEQUENCE==2){
			lastScoreLabel.text = "Last: " + CrazyData.SCORE.ToString("F2")+"s";
			PlayerPrefs.SetFloat("lastScore2",CrazyData.SCORE);
			
			if(CrazyData.SCORE > CrazyData.HIGHSCORE)
			{
				CrazyData.HIGHSCORE = CrazyData.SCORE;
				PlayerPrefs.SetFloat("bestScore2",CrazyData.HIGHSCORE);
				CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore2");
				bestScoreLabel.text = "Best: " + CrazyData.HIGHSCORE.ToString("F2")+"s";
				
			}else{
				CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore2");
				bestScoreLabel.text = "Best: " + CrazyData.HIGHSCORE.ToString("F2")+"s";
			}	
		}if(CrazyData.SEQUENCE==0){
			lastScoreLabel.text = "Last: " + CrazyData.SCORE.ToString("F2")+"s";
			PlayerPrefs.SetFloat("lastScore3",CrazyData.SCORE);
			
			if(CrazyData.SCORE > CrazyData.HIGHSCORE)
			{
				CrazyData.HIGHSCORE = CrazyData.SCORE;
				PlayerPrefs.SetFloat("bestScore3",CrazyData.HIGHSCORE);
				CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore3");
				bestScoreLabel.text = "Best: " + CrazyData.HIGHSCORE.ToString("F2")+"s";
				
			}else{
				CrazyData.HIGHSCORE=PlayerPrefs.GetFloat("bestScore3");
				bestScoreLabel.text = "Best: " + CrazyData.HIGHSCORE.ToString("F2")+"s";
			}
		}
	}
}
