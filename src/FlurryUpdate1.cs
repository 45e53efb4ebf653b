/*
 * Keeps an analytics object alive across scenes. In Start it reads the Android android_id through
 * the Java bridge and counts one try for the level chosen by CrazyData.SEQUENCE. It then loads the
 * cheater flag from PlayerPrefs and sends these values to Flurry as one event. The retry handler
 * in CrazyGUICallbacks also increments the static try counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlurryUpdate1 : MonoBehaviour
{
  public static string deviceID;
  /// <summary>
  /// SEQUENCE 1 maps to level 1, 2 to level 2 and 0 to level 3.
  /// </summary>
  public static int level_1_Tries = 0,level_2_Tries = 0,level_3_Tries = 0;
    public static int beComeCheater = 0;
	// Use this for initialization
	void Start ()
	{
		// Keeps this object, and its Start results, from being destroyed when
		// Application.LoadLevel changes scenes.
		DontDestroyOnLoad(gameObject);
		
			// AndroidJavaClass works only when the game runs on Android.
			var  unityPlayer =  new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    		var  currentActivity =  unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    		var  contentResolver =  currentActivity.Call<AndroidJavaObject>("getContentResolver");
    		var  secure =  new AndroidJavaObject("android.provider.Settings$Secure");
    		
    		deviceID =  secure.CallStatic <string> ("getString", contentResolver, "android_id");

		if (CrazyData.SEQUENCE ==1)
	    {
			level_1_Tries = level_1_Tries + 1;
			Debug.Log("level_1_Tries="+level_1_Tries);
		}
		
		if (CrazyData.SEQUENCE ==2)
	    {
			level_2_Tries = level_2_Tries + 1;
			Debug.Log("level_2_Tries="+level_2_Tries);
		}
		
		if (CrazyData.SEQUENCE ==0)
	    {
			level_3_Tries = level_3_Tries + 1;
			Debug.Log("level_3_Tries="+level_3_Tries);
		}
		
	    // PlayerPrefs.GetInt returns 0 when the key has never been saved.
	    beComeCheater = PlayerPrefs.GetInt("beComeCheater");
		
		    MonoSingleton<Analytics.Flurry>.Instance.StartSession("ios_api_key",
                                                              "YOUR_FLURRY_API_KEY");
		    MonoSingleton<Analytics.Flurry>.Instance.LogUserID(deviceID);
            // Each count is formatted with "F2", so 3 is sent as "3.00".
            MonoSingleton<Analytics.Flurry>.Instance.LogEvent("CrazydataUptater", new Dictionary<string, string>
            {
                {"level 1 Tries", level_1_Tries.ToString("F2")},
                {"level 2 Tries", level_2_Tries.ToString("F2")},
                {"level 3 Tries", level_3_Tries.ToString("F2")},
                {"Become Cheater", beComeCheater.ToString("F2")}
            });
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
