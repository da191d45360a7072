// Stand-in for the ad services' managers, OBMENOAdsManager and MTSAdsManager, with their GameState: no ad
// service is reached and nothing is shown; each request is logged.
using UnityEngine;

public enum GameState { GAME_PLAY, LEVEL_COMPLETE, MENU }

public class OBMENOAdsManager : MonoBehaviour
{
	public static OBMENOAdsManager Instance;
	void Awake() { Instance = this; }
	public void ShowAd(GameState state) { Debug.Log("ad asked for: " + state); }
	public void ShowPopupAd(GameState state) { Debug.Log("popup ad asked for: " + state); }
	public void Share() { Debug.Log("share asked for"); }
}

public class MTSAdsManager : MonoBehaviour
{
	public static MTSAdsManager Instance;
	void Awake() { Instance = this; }
	public void ShowAd(GameState state) { Debug.Log("ad asked for: " + state); }
}
