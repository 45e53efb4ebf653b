/*
 * Drives the end-of-run screen from the shared CrazyData.PAUSE flag. While paused it shows the
 * result widgets and silences the level music; otherwise it hides the score widget and plays only
 * the track for the current SEQUENCE. Each frame it also checks challenges until one check
 * succeeds, and it fetches online ranks for challenges 4 to 6. Pressing Space returns to play.
 */
using UnityEngine;


public class ScoreCard : MonoBehaviour {

	public GameObject myGUI;
	public GameObject myGUI1;
	public GameObject myGUI2;
	public GameObject myGUI3;
	public GameObject myGUI4;
	public GameObject myGUI5;
	public GameObject myGUI6;
	public GameObject myScoreDisplay;
	public GameObject myScoreDisplay1;
	public GUISkin newSkin;
	public Texture start;
	public Texture menu;
	public Texture store;
	public Texture replay;
	private bool challengeDone;
	private GUIText myScoreText;
	public UILabel ScoreLabel;
	private WWW postScore;
	private WWW myRanks;
	private bool recievedRanks;
	private bool havePlayedOnceStore, havePlayedOnceBack;
	void Start () {
		ScoreLabel = GameObject.Find("Score").GetComponent<UILabel>();
		CrazyData.PAUSE = false;
		// The result widgets start hidden and appear only once PAUSE is set.
		myGUI1.SetActive(false);myGUI2.SetActive(false);myGUI3.SetActive(false);myGUI4.SetActive(false);myGUI5.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if(CrazyData.PAUSE){
			myGUI1.SetActive(true);myGUI2.SetActive(true);myGUI3.SetActive(true);
			myGUI4.SetActive(true);myGUI5.SetActive(true);
			// This check runs on every paused frame, not once per pause.
			if(CrazyGUICallbacks.reStartCount==5)
				AdsMob.showIntertial(); 
			GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("MusicLevel2").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("MusicLevel3").GetComponent<AudioSource>().enabled = false;
			myScoreDisplay1.SetActive(false);
		}
		else{
			myScoreDisplay1.SetActive(true);
			// Sequence 1 plays the track on the Main Camera, sequence 2 the one on MusicLevel2 and
			// sequence 0 the one on MusicLevel3; the other two are disabled.
			if(CrazyData.SEQUENCE == 1) {
				GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = true;
				GameObject.Find("MusicLevel2").GetComponent<AudioSource>().enabled = false;
				GameObject.Find("MusicLevel3").GetComponent<AudioSource>().enabled = false;
			}
			if(CrazyData.SEQUENCE == 2) {
				GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;
				GameObject.Find("MusicLevel2").GetComponent<AudioSource>().enabled = true;
				GameObject.Find("MusicLevel3").GetComponent<AudioSource>().enabled = false;
			}
			if(CrazyData.SEQUENCE == 0) {
				GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;
				GameObject.Find("MusicLevel2").GetComponent<AudioSource>().enabled = false;
				GameObject.Find("MusicLevel3").GetComponent<AudioSource>().enabled = true;
			}
		}
		// Scene changes wait until this object's own AudioSource has finished playing.
		if(!GetComponent<AudioSource>().isPlaying && havePlayedOnceBack)
		{
			Application.LoadLevel("LevelSelectScreen");
		}
		if(!GetComponent<AudioSource>().isPlaying && havePlayedOnceStore)
		{
			Application.LoadLevel(6);
		}

		if(CrazyData.CHALLENGENO>=4 && CrazyData.CHALLENGENO<=6){
			// The request is made only once; later frames just poll it through AssignmyRanks.
			if(myRanks == null)
				GetMyRanks();
			AssignmyRanks();
		}

		if(!challengeDone){
			// Retried every frame until checkChallenges returns true, saving the challenge number
			// each time.
			challengeDone = CrazyData.checkChallenges();
			PlayerPrefs.SetInt("CHALLENGENO",CrazyData.CHALLENGENO);
			PlayerPrefs.Save();
		}
		if(Input.GetKeyDown(KeyCode.Space))
		{
			CrazyData.PAUSE=false;
			CrazyData.SCORE=0f;
			Score.CanTapToStart = false;
			Score.scoreCardUpdated = false;
			// Disabling this component stops its Update, so the card stays inactive until
			// something enables it again.
			GetComponent<ScoreCard>().enabled = false;
			challengeDone = false;
		}
	}
	void theFirstMenu(){
	}
	
	void OnGUI (){
		GUI.skin = newSkin;
		theFirstMenu ();
	}

	void PostScores(){
		// Builds a GET query with type 4 and the user's high score, average and attempt count,
		// appended to CrazyData.URL.
		string myPHPScriptPostScores =  CrazyData.URL+"type="+4+"&userID=" + CrazyData.USERID +"&high=" + CrazyData.HIGHSCORE + "&avg=" + CrazyData.AVERAGE +"&try=" + CrazyData.ATTEMPTS; 
		postScore = new WWW (myPHPScriptPostScores);
	}

	void GetMyRanks(){
		string myPHPMyRanks =  CrazyData.URL+"type="+7+"&userID=" + CrazyData.USERID; 
		myRanks = new WWW (myPHPMyRanks);
	}

	/// <summary>
	/// Expects a reply of three integers separated by '|'; a failed download, fewer fields or
	/// non-numeric text leave the ranks as they were.
	/// </summary>
	void AssignmyRanks(){
		if(myRanks.isDone && !recievedRanks){
			string[] ranks = myRanks.text.Split(new char[]{'|'});
			int high, average, most;
			if(ranks.Length >= 3 && int.TryParse(ranks[0], out high) && int.TryParse(ranks[1], out average) && int.TryParse(ranks[2], out most)){
				CrazyData.HRANK = high;
				CrazyData.ARANK = average;
				CrazyData.MRANK = most;
			}
			// Set whether or not parsing succeeded, so the reply is read only once.
			recievedRanks = true;
		}
	}
}
