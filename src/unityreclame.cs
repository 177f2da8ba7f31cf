/*
 * Initializes Unity Ads when the platform supports it and asks AdTest to create its ad. ora shows
 * an ad whose result picks what follows: a fully watched ad loads the "scommessa" scene, while a
 * skipped or failed one shows AdTest's interstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.SceneManagement;

public class unityreclame : MonoBehaviour {
    public string zoneId; //leave empty for default zone, or set it to your rewarded zone
    public string gameId;
    private ShowResult risultato;
    /// <summary>
    /// Reward amount, 250 by default.
    /// </summary>
    public int rewardQty = 250;

    void Start()
    {

        if (Advertisement.isSupported)
        {


            // The second argument is test mode, here off.
            Advertisement.Initialize(gameId, false);


        }

        AdTest.Instance.createIad();
        StartCoroutine(ShowAdWhenReady());

    }



    /// <summary>
    /// Called when the ad has finished showing.
    /// </summary>
    /// <param name="result">Ad play result.</param>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SceneManager.LoadScene("scommessa");
                break;
            case ShowResult.Skipped:
                AdTest.Instance.DisplayInterstitial();
                break;
            case ShowResult.Failed:
                AdTest.Instance.DisplayInterstitial();
                break;
        }
    }






    IEnumerator ShowAdWhenReady()
    {
        // Polls once per frame until an ad is ready.
        while (!Advertisement.isReady()) {
            yield return null;
        }
  
    }

    public void ora()
    {
        // An empty zoneId becomes null before Show is called.
        if (string.IsNullOrEmpty(zoneId)) zoneId = null;
        ShowOptions options = new ShowOptions();
        // The result arrives later through HandleShowResult, not from Show itself.
        options.resultCallback = HandleShowResult;
        Advertisement.Show(zoneId, options);
    }

    IEnumerator fine()
    {
    
        yield return new WaitForSeconds(19f);
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
      

    }
}
