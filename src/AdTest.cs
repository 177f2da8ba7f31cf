using UnityEngine.Advertisements;

/// <summary>
/// The game's interstitial helper: createIad prepares one interstitial, DisplayInterstitial shows
/// the prepared one through the ad service and uses it up.
/// </summary>
public class AdTest {

	static AdTest instance;

	bool iadpronto;

	public static AdTest Instance {
		get {
			if (instance == null) instance = new AdTest ();
			return instance;
		}
	}

	public void createIad () {
		iadpronto = Advertisement.isReady ("video");
	}

	public void DisplayInterstitial () {
		if (!iadpronto) return;
		iadpronto = false;
		Advertisement.Show ("video");
	}
}
