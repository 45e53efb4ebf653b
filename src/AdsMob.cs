/*
 * Sets up interstitial ads once at startup, preloads one, and tracks whether one is ready in a
 * static flag. The loaded event sets the flag and the opened event clears it. The static
 * showIntertial shows an ad only while the flag is set, then requests the next ad.
 */
using UnityEngine;

public class AdsMob : MonoBehaviour {

		private const string MY_INTERSTISIALS_AD_UNIT_ID  = "ca-app-pub-0000000000000000/0000000000";

		// Use this for initialization
		void Start () {
	
				// Keeps this object alive across scene loads so its event handlers stay
				// registered.
				DontDestroyOnLoad (gameObject);
				SA_Singleton<AndroidAdMobController>.instance.Init(MY_INTERSTISIALS_AD_UNIT_ID);
				SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
				// Listeners are added before the first load request so that request's loaded event
				// reaches OnInterstisialsLoaded.
				SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
				SA_Singleton<AndroidAdMobController>.instance.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
				SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
				Debug.Log ("Load");
		
		}
	
		// Update is called once per frame
		void Update () {

		}


		/// <summary>
		/// Static so callers can use it without a reference to this component; false until the
		/// first loaded event.
		/// </summary>
		public static bool IsInterstisialsAdReady = false;
		public static void showIntertial()
		{
				Debug.Log ("show");
				if (IsInterstisialsAdReady) {
						Debug.Log ("show");
						SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd ();
						// The flag is cleared by the opened event rather than here, so it turns
						// true again only when this new request reports loaded.
						SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd ();
				}
		}

		void OnInterstisialsLoaded() {	
				IsInterstisialsAdReady = true;
		}
		void OnInterstisialsOpen() {	
				IsInterstisialsAdReady = false;
		}
}
