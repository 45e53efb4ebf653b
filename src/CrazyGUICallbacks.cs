/*
 * Routes a clicked UI element to its action by comparing the GameObject's own name, captured in
 * Start, with a fixed set of button names. OnClick walks one if/else chain. Most branches load a
 * scene or quit, while the others change static state in CrazyData, RotatingGUIHex, Score,
 * HexWithTriangles and FlurryUpdate1 that other scripts read. Start must run before OnClick,
 * because the name fields stay null until then. The instruction buttons page through tutorial
 * steps 0 to 4 by showing and hiding the assigned GameObjects.
 */
using UnityEngine;

public class CrazyGUICallbacks : MonoBehaviour 
{
	/// <summary>
	/// Static, so every instance shares it and it keeps its value across scene loads; each retry
	/// moves it through 1 to 5 and then back to 0.
	/// </summary>
	public static int reStartCount=0;
	
	public GameObject myGUI;
	public GameObject goAgai;
	public GameObject nextInstruc;
	public GameObject backInstruc;
	public GameObject lableForDown;
	public GameObject myGUI1;
	
	public GameObject myGUI2;
	
	public GameObject myGUI3;
	
	public GameObject myGUI4;
	public GameObject myGUI5;
	public GameObject myGUI6;
	/// <summary>
	/// Start overwrites this with the GameObject's name, so any value set in the Inspector is
	/// replaced.
	/// </summary>
	public string buttonName;
	private	string playButton;
	private	string retryButton;
	private	string tutorialButton;
	private	string menuButton; 
	private	string creditsButton; 
	private	string leaderboardButton;
	private	string startButton; 
	private	string nextButton; 
	private	string prevButton; 
	private	string nextInstructionButton; 
	private	string backButton;
	private string goAgain;
	private	string backButton1;
	private	string backInstructionButton;
	private  string exit;
	private  string TapToReTry;
	private  string TapToReTry1;
	
	// Use this for initialization
	void Start ()
	{
		playButton = "playButton";
		tutorialButton = "tutorialButton";
		menuButton = "menuButton";
		creditsButton = "creditsButton";
		leaderboardButton = "leaderboardButton";
		startButton = "startButton";
		nextButton = "nextButton";
		prevButton = "prevButton";
		retryButton = "retryButton";
		nextInstructionButton ="nextInstructionButton";
		backButton = "backButton";
		backButton1 = "backButton1";
		goAgain = "goAgain";
		backInstructionButton = "backInstructionButton";
		exit= "exit";
		TapToReTry = "TapToReTry";
		TapToReTry1 = "TapToReTry1";
		// Every branch in OnClick tests this value, so the object's name in the scene decides what
		// a click does.
		buttonName = gameObject.name;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// Only the first branch whose name matches runs; a name that matches none of them does
	/// nothing.
	/// </summary>
	void OnClick()
	{
		
	 if( buttonName.Equals(playButton))
		{
		
			Debug.Log(playButton+" Clicked");
			Application.LoadLevel("LevelSelector");
			
		}	
		
		else if( buttonName.Equals(tutorialButton))
		{
			Debug.Log(tutorialButton+" Clicked");
			Application.LoadLevel("TutorialScreen");
		}
		else if( buttonName.Equals(menuButton))
		{
			Debug.Log(menuButton+" Clicked");
			Application.LoadLevel("HomeScreen");
		}
		else if( buttonName.Equals(creditsButton))
		{
			Debug.Log(creditsButton+" Clicked");
			Application.LoadLevel("Credits");
		}
		
		else if( buttonName.Equals(leaderboardButton))
		{
			Debug.Log(leaderboardButton+" Clicked");
		}
		else if( buttonName.Equals(backButton1))
		{
		   
			Debug.Log(backButton1+" Clicked");
			Application.LoadLevel("LevelSelector");
		}
		else if( buttonName.Equals(backButton))
		{
			Debug.Log(backButton+" Clicked");
		    Application.LoadLevel("HomeScreen");
		}
		else if(buttonName.Equals(exit))
		{
			Debug.Log(exit+" Clicked");
			Application.Quit();
		}
		else if( buttonName.Equals(startButton))
		{
			Debug.Log(startButton+" Clickednnnn");
			// Every path here loads the CrazyHexagon scene; only the path where FULL_GAME is
			// non-zero also sets SCORE back to 0.
			if(CrazyData.FULL_GAME==0)
			{
				if (CrazyData.SEQUENCE==2 && CrazyData.LEVEL_TWO==0)
				{
					Application.LoadLevel("CrazyHexagon");
				}
				else if (CrazyData.SEQUENCE==0 && CrazyData.LEVEL_THREE==0)
				{
					Application.LoadLevel("CrazyHexagon");
				}
				else 
				{
				Application.LoadLevel("CrazyHexagon");
				}
				
			}
			else
			{
				Application.LoadLevel("CrazyHexagon");
				
				CrazyData.SCORE= 0;
			}
		}
		else if( buttonName.Equals(nextButton))
		{
		   
			Debug.Log(nextButton+" Clicked");
			// Keeps SEQUENCE in 0 to 2: from 2 it becomes 3 and wraps to 0.
			CrazyData.SEQUENCE=CrazyData.SEQUENCE +1;
			if(CrazyData.SEQUENCE > 2)
			{
				CrazyData.SEQUENCE=0;
			}
			// The rotation flag is set, not acted on here; RotatingGUIHex reads it.
			RotatingGUIHex.rotateClockwiseFlag=true;
			
		}
		
		else if( buttonName.Equals(prevButton))
		{
		   
			Debug.Log(prevButton+" Clicked");
			// From 0 it becomes -1 and wraps to 2, mirroring the next button.
			CrazyData.SEQUENCE--;
			if(CrazyData.SEQUENCE < 0)
			{
				CrazyData.SEQUENCE=2;
			}
			RotatingGUIHex.rotateAntiClockwiseFlag=true;
		}
		else if(buttonName.Equals(nextInstructionButton))
			{
			
			 // Example: from 3 the value becomes 4, so the back button is first shown and then
			 // hidden again, goAgai appears, and the next button and label hide. A value above 4
			 // wraps to 0.
			 CrazyData.INSTRUCTION++;
			   if(CrazyData.INSTRUCTION== 0)
			   {
				   backInstruc.SetActive(false);
			   }
			   
				else
				{
				  backInstruc.SetActive(true);
				}

				if(CrazyData.INSTRUCTION==4)
				{
					goAgai.SetActive(true);
					nextInstruc.SetActive(false);
					backInstruc.SetActive(false);
					lableForDown.SetActive(false);
					
				}
			   if(CrazyData.INSTRUCTION> 4)
			   {
				   CrazyData.INSTRUCTION= 0;
			   }
			
			
			 
		    Debug.Log(nextInstructionButton+" Clicked");
			}
		else if(buttonName.Equals(backInstructionButton))
			{
		    
			 
			 // Going from 1 to 0 hides the back button; a value below 0 is set to 0 only after the
			 // visibility check.
			 CrazyData.INSTRUCTION--;
			   if(CrazyData.INSTRUCTION== 0)
			   {
				   backInstruc.SetActive(false);
				}
				else
				{
				  backInstruc.SetActive(true);
				}
			 
			if(CrazyData.INSTRUCTION < 0)
			   {
				   CrazyData.INSTRUCTION= 0;
			   }
			 
			 
		    Debug.Log(backInstructionButton+" Clicked");
			}
		else if(buttonName.Equals(goAgain))
		{
           
		    Debug.Log(goAgain +" Clicked");
			// Returns the tutorial to its first step, restoring the next button and label that
			// step 4 hid.
			goAgai.SetActive(false);
		    nextInstruc.SetActive(true);
			lableForDown.SetActive(true);
			CrazyData.INSTRUCTION=0;
			
		}		 
		else if(buttonName.Equals(retryButton) || buttonName.Equals (TapToReTry1))
		{
			
            // Clears pause, score and the Score flags and sets numOfHex to -3 before hiding the
            // five result objects; myGUI and myGUI6 are left unchanged.
            CrazyData.PAUSE = false;
		    CrazyData.SCORE= 0;
		    Score.CanTapToStart = false;
		    Score.scoreCardUpdated=false;
		    HexWithTriangles.numOfHex = -3;
			myGUI1.SetActive(false);
			myGUI2.SetActive(false);
			myGUI3.SetActive(false);
			myGUI4.SetActive(false);
			myGUI5.SetActive(false);
			
			// Example: at 5 the count becomes 6 and is set to 0.
			reStartCount = reStartCount + 1;
			if(reStartCount>5)
			{
			    reStartCount=0;
			}
			
			Debug.Log(reStartCount);
			
			// SEQUENCE 1, 2 and 0 count as level 1, 2 and 3 tries, the same counters FlurryUpdate1
			// reports.
			if(CrazyData.SEQUENCE==1)
			{
				FlurryUpdate1.level_1_Tries = FlurryUpdate1.level_1_Tries + 1;
				
				Debug.Log("level_1_Tries="+FlurryUpdate1.level_1_Tries);
				
				}
			
			if(CrazyData.SEQUENCE ==2)
			{
				FlurryUpdate1.level_2_Tries= FlurryUpdate1.level_2_Tries+ 1;
				
				Debug.Log("level_2_Tries="+FlurryUpdate1.level_2_Tries);
			
			}
			
			if(CrazyData.SEQUENCE ==0)
		    {
				FlurryUpdate1.level_3_Tries = FlurryUpdate1.level_3_Tries+ 1;
				
				Debug.Log("level_3_Tries="+FlurryUpdate1.level_3_Tries);

			}
			
		}	
	}
}
