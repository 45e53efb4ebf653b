/*
 * Holds the game's global state as public static fields that any class can read and change, plus
 * helpers that work on that state. LoadData and SaveData move a subset of the fields to and from
 * PlayerPrefs using the same keys. checkChallenges walks a chain of challenges one step at a time,
 * using score and rank values. stringTokenizer parses comma-separated integers. CrazySequence
 * builds a 288-entry random step sequence from the rows of miniseq.
 */
using System;
using UnityEngine;

public class CrazyData
{

	public static bool 	pRotate 			= false, 
						pBeat 				= false,
						pAnimate 			= false,
						pColor 				= false,
						pTilt 				= false;
	public static bool pStart 			= false;
	public static bool PI 				= false;
	public static int	pMsgNo 			= 0;	
	public static bool CHEATER			= false;								
	public static bool HasCalledInitChartboost	= false;
	public static bool HasShownRevmob		= false;
	public static int LEVEL_TWO			= 1;
	public static int LEVEL_THREE		= 1;
	public static int FULL_GAME			= 0;
	public static string PURCHASESTATUS	= string.Empty;
	public static int INSTRUCTION 			= 0;
	public static int DEG 				= 10;
	public static string SERVERDATA 	= string.Empty; //leader board info received from server
	public static bool SERVERRESPONSE 	= false;
	public static string USERID			= string.Empty;
	public static bool PAUSE 			= true; //game over on or off
	public static int SEQUENCE 			= 1;
	/// <summary>
	/// Sixty degrees in radians, about 1.047, which is one sixth of a full turn.
	/// </summary>
	public static float	SHIFTANGLE		= 60.0f*Mathf.Deg2Rad; //angle to shift in one step
	public static bool MUSIC			= true; //isPlaying or not
	public static float ANIMATIONSPEED	= 0.005f; 		//shifting speed
	public static float ROTATIONSPEED	= 0.4f;			//rotation speed
	public static float BEATAMPLITUDE 	= 0.0500f;		//bounce size
	public static bool ROTATE			= true;			//is rotating now
	public static bool TILT				= false;		//is tilting now
	public static float SCORE			= 0f;
	public static float SCORE1			= 0f;			//score at time1
	public static float SCORE2			= 0f;			//score at time2
	public static float SCORE3			= 0f;			//score at time3
	public static float AVERAGE			= 0f;			//current average
	public static float LASTAVERAGE		= 0f;			//average before game started
	public static float HIGHSCORE		= 0f;
	public static float HIGHSCORE1		= 0f;			//high score 1
	public static float HIGHSCORE2		= 0f;			//high score 2
	public static float HIGHSCORE3		= 0f;			//high score 3
	public static int	ATTEMPTS		= 0;			//number of times trier
	public static float TILTLIMIT		= 0.5f;			//tilt difficulty
	public static int	LASTTILT		= 0;			//last tilt sequence for intial time state(15)
	public static int	STATE			= 0;			//[0...15]
	public static bool CHANGELIGHTCOLOR	= false;		//change light color
	
	public static bool CREATENEW		= false;	
	public static bool POSTED			= false;
	public static float AINC			= 0.0005f;
	public static float RINC			= 0.2f;
	public static float MAXANIM			= 0.015f;
	public static float MAXROTA			= 0.5f;
	public static float INITANIM		= 0.005f;
	public static float INITROTA		= 0.4f;
	public static int NOHEX	  			= 2;
	public static float HEXBUFF			= 0.3f;
	
	public static int HEXCOUNTER		= 0;			//counter for new hexagons
	public static int MOVABLEHEX		= 0;
	public static int DELETEABLEHEX 	= 0;
	public static int HRANK				= 0;			//high score rank
	public static int ARANK				= 0;			//average score rank
	public static int MRANK				= 0;			//most plays rank
	public static int LHRANK			= 0;
	public static int LARANK			= 0;
	public static int LMRANK			= 0;
	public static int INROW				= 0;
	public static float DEPTH			= 1;			//zoom in or out for nutts hexagons
	
	public static string USERNAME		= string.Empty;	//playerID
	
	public static int PDONE 			= 0;			//tutorial done
	
	public static float HSNUTTS			= 0f;
	public static int	ANUTTS			= 0;
	public static float AVGNUTTS		= 0f;
	public static float HSPSYCHO		= 0f;
	public static int	APSYCHO			= 0;
	public static float AVGPSYCHO		= 0f;
	
	public static string URL			= "http://game-server.example/crazyhexagon/Server.php?";
	
	public static int CHALLENGENO		= 0;
	/// <summary>
	/// Indexed by CHALLENGENO. The last entry, index 13, matches the value CHALLENGENO reaches
	/// after the final step, and no branch of checkChallenges advances past it.
	/// </summary>
	public static string[] CHALLENGES	= {
		"Survive for more than 10 seconds",
		"Set new High Record",
		"Post your Score to Leader Board",
		"Increase Average Score by 1",
		"Increase your High Score Rank on Leader Board by 1",
		"Increase your Average Score Rank on Leader Board by 1",
		"Increase Your Active Player Rank on Leader Board by 1",
		"Survive for more than 50 seconds",
		"Hit a century",
		"Go beyond 100 three times in a row",
		"Win the Most Active Player Rank",
		"Win Highest Scorer Rank",
		"Win Best Average Score Rank",
		"All Challenges Done! You are the Craziest Guy in this community"
		};
	/// <summary>
	/// Six rows of six values each. CrazySequence always copies whole rows, and when row 4 is drawn
	/// it is followed by row 5.
	/// </summary>
	public static int[,] miniseq 			= {
		{ 5, 0, 4, 0, 5, 0}, 
		{ 5, 3, 2, 3, 5, 0}, 
		{ 4, 0, 4, 0, 4, 0}, 
		{ 4, 2, 0, 2, 4, 0}, 
		{ 5, 3, 4, 2, 0, 1}, 
		{ 2, 4, 3, 5, 1, 0}};
	
	/// <summary>
	/// Splits on commas and converts each piece. For example, "3,0,5" gives {3,0,5}.
	/// Convert.ToInt32 throws FormatException on an empty or non-numeric piece, so "" or "1,,2"
	/// throw instead of yielding zeros.
	/// </summary>
	public static int[] stringTokenizer(string str){
		string[] strarr = str.Split(',');
		int[] intarr = new int[strarr.Length];
		for(int i=0;i<strarr.Length;i++){
			intarr[i] = Convert.ToInt32(strarr[i]);
		}
		return intarr;
	}
	
	/// <summary>
	/// Tests only the condition for the current CHALLENGENO, advances it by at most one stage, and
	/// returns true only when it advanced. SCORE, AVERAGE and the rank fields should already hold
	/// the finished game's values when this is called.
	/// </summary>
	public static bool checkChallenges(){
		if(CHALLENGENO == 0){
			if(SCORE >= 10f){
				CHALLENGENO++;
				return true;
			}
		}
		else if(CHALLENGENO == 1){
			if(SCORE >= HIGHSCORE){
				// Advancing from 1 sets CHALLENGENO straight to 3.
				CHALLENGENO=3;
				// Saves the baseline for challenge 3. For example, if AVERAGE is 12.4 now,
				// challenge 3 passes once AVERAGE reaches 13.4.
				LASTAVERAGE = AVERAGE;
				return true;
			}
		}
		else if(CHALLENGENO == 2){
			if(POSTED){
				CHALLENGENO = 3;
				return true;
			}
		}
		else if(CHALLENGENO == 3){
			if(AVERAGE - LASTAVERAGE >= 1){
				CHALLENGENO = 4;
				return true;
			}
		}
		else if(CHALLENGENO == 4){
			// Rank 1 is the best, so an improvement shows as LHRANK minus HRANK being at least 1.
			// For example, LHRANK 8 and HRANK 7 pass.
			if(LHRANK - HRANK >= 1){
				CHALLENGENO = 5;
				return true;
			}
		}
		else if(CHALLENGENO == 5){
			if(LARANK - ARANK >= 1){
				CHALLENGENO = 6;
				return true;
			}
		}
		else if(CHALLENGENO == 6){
			if(LMRANK - MRANK >= 1){
				CHALLENGENO = 7;
				return true;
			}
		}
		else if(CHALLENGENO == 7){
			if(SCORE >= 50f){
				CHALLENGENO = 8;
				return true;
			}
		}
		else if(CHALLENGENO == 8){
			if(SCORE >= 100f){
				CHALLENGENO = 9;
				return true;
			}
		}
		else if(CHALLENGENO == 9){
			// Requires strictly more than 100, while challenge 8 accepts exactly 100. Any score at
			// or below 100 resets the streak: 120, 105, 90 leaves INROW at 0, while 120, 105, 130
			// reaches 3 and advances.
			if(SCORE > 100f){
				INROW++;
			}
			else{
				INROW = 0;
				return false;
			}
			if(INROW == 3){
				CHALLENGENO = 10;
				return true;
			}
		}
		else if(CHALLENGENO == 10){
			if(MRANK == 1){
				CHALLENGENO = 11;
				return true;
			}
		}
		else if(CHALLENGENO == 11){
			if(HRANK == 1){
				CHALLENGENO = 12;
				return true;
			}
		}
		else if(CHALLENGENO == 12)
		{
			if(ARANK == 1){
				CHALLENGENO = 13;
				return true;
			}
			
		}
		// Also reached for CHALLENGENO 13 or higher, so the chain stops there.
		return false;
	}		
	 
	/// <summary>
	/// Reads the keys that SaveData writes. A missing key returns 0 or an empty string, so on a
	/// first run LEVEL_TWO and LEVEL_THREE become 0 instead of their initial 1.
	/// </summary>
	public static void LoadData(){
		USERID = PlayerPrefs.GetString("userID");
		HIGHSCORE = PlayerPrefs.GetFloat("HighScore");
		ATTEMPTS = PlayerPrefs.GetInt("TotalAttempts");
		AVERAGE = PlayerPrefs.GetFloat("AverageScore");
		
		HSNUTTS = PlayerPrefs.GetFloat("HighScoreNutts");
		ANUTTS = PlayerPrefs.GetInt("TotalAttemptsNutts");
		AVGNUTTS = PlayerPrefs.GetFloat("AverageScoreNutts");
		
		HSPSYCHO = PlayerPrefs.GetFloat("HighScorePsycho");
		APSYCHO = PlayerPrefs.GetInt("TotalAttemptsPsycho");
		AVGPSYCHO = PlayerPrefs.GetFloat("AverageScorePsycho");
		
		LEVEL_TWO = PlayerPrefs.GetInt("LevelTwoItem");
		LEVEL_THREE = PlayerPrefs.GetInt("LevelThreeItem");
		FULL_GAME = PlayerPrefs.GetInt("FullGame");
		USERNAME = PlayerPrefs.GetString("UserName");
		PURCHASESTATUS = PlayerPrefs.GetString("PSTATUS");
	}
	
	public static void SaveData(){
		PlayerPrefs.SetString("userID",USERID);
		PlayerPrefs.SetFloat("HighScore",HIGHSCORE);
		PlayerPrefs.SetInt("TotalAttempts",ATTEMPTS);
		PlayerPrefs.SetFloat("AverageScore",AVERAGE);
		
		PlayerPrefs.SetFloat("HighScoreNutts",HSNUTTS);
		PlayerPrefs.SetInt("TotalAttemptsNutts",ANUTTS);
		PlayerPrefs.SetFloat("AverageScoreNutts",AVGNUTTS);
		
		PlayerPrefs.SetFloat("HighScorePsycho",HSPSYCHO);
		PlayerPrefs.SetInt("TotalAttemptsPsycho",APSYCHO);
		PlayerPrefs.SetFloat("AverageScorePsycho",AVGPSYCHO);
		
		PlayerPrefs.SetInt("LevelTwoItem",LEVEL_TWO);
		PlayerPrefs.SetInt("LevelThreeItem",LEVEL_THREE);
		PlayerPrefs.SetInt("FullGame",FULL_GAME);
		PlayerPrefs.SetString("UserName",USERNAME);
		PlayerPrefs.SetString("PSTATUS",PURCHASESTATUS);
		// Writes the preferences to storage immediately instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Draws a row index twelve times with integer Random.Range(0,5), which returns 0 to 4. Each
	/// draw copies that row four times, giving a 24-value block. Row 4 appends row 5 after each
	/// copy, giving a 48-value block. The k&gt;=288 check returns as soon as the array is full, so
	/// a draw of row 4 ends the sequence before all twelve blocks are used.
	/// </summary>
	public static int[] CrazySequence(){
		int[] pseq = new int[288];
		int k = 0, n = 0;
		for(int i=0; i<12; i++){
			n = UnityEngine.Random.Range(0,5);
			for(int p=0;p<4;p++){
				
				for(int j=0;j<6;j++){
					pseq[k++] = miniseq[n,j];
				}
				if(n == 4){
					for(int p1=0;p1<6;p1++){
						pseq[k++] = miniseq[5,p1];
					}
				}
				if(n == 5){
					for(int p2=0;p2<6;p2++){
						pseq[k++] = miniseq[4,p2];
					}
				}
				if(k>=288) return pseq;
			}
		}
		// Reached when all twelve blocks are plain 24-value ones, which fill exactly 288 entries.
		return pseq;
	}
}
