/*
 * Ends the level when the train crashes. Three things count as a crash: entering a Barrier-tagged
 * trigger, entering an SD-tagged trigger while the slider is above 12, or the slider exceeding 15
 * in any frame. Each one zeroes the slider, sets the shared static IsBarrierCollide flag and
 * starts ParticleOnLevelFailed. That coroutine shows a damage camera, then an explosion, then
 * possibly ads, and finally the level-failed panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using admob;
using Heyzap;
using StartApp;

public class ExplosionParticleAffect : MonoBehaviour
{
    public GameObject ExplosionParticl,CameraOnDamage,SliderSpeed,LevelFailedPanel;
    public static bool IsBarrierCollide;
    bool IsLevelFailed;
    void Start()
    {
        // Static fields outlive the scene, so a crash flag left over from an earlier level is
        // cleared on start.
        IsBarrierCollide = false;
    }
    void Update()
    {
        if (SliderSpeed.GetComponent<Slider>().value > 15f)
        {
            print("LLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLLL");
            // Zeroing the slider keeps this check from firing again next frame.
            SliderSpeed.GetComponent<Slider>().value = 0;
            IsBarrierCollide = true;
            StartCoroutine("ParticleOnLevelFailed");

        }
      
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Barrier")
        {
            IsBarrierCollide = true;
            SliderSpeed.GetComponent<Slider>().value = 0;
            StartCoroutine("ParticleOnLevelFailed");

        }
        if (Other.gameObject.tag == "SD")
        {
            print("ffffffffffffffffffff");
            // For example, a slider value of 13 here fails the level, while 12 does not. The
            // general overspeed limit in Update is 15.
            if (SliderSpeed.GetComponent<Slider>().value > 12)
            {
                IsBarrierCollide = true;
                SliderSpeed.GetComponent<Slider>().value = 0;
                StartCoroutine("ParticleOnLevelFailed");
            }
                
        }
    }


    IEnumerator ParticleOnLevelFailed()
    {
        // Barrier hit and overspeed can both fire, but the sequence runs once. Nothing shown
        // clears IsLevelFailed.
        if (IsLevelFailed != true)
        {
            IsLevelFailed = true;
            CameraOnDamage.SetActive(true);
            yield return new WaitForSeconds(2f);
            ExplosionParticl.SetActive(true);
            yield return new WaitForSeconds(1.6f);
            // Ads run only while the ADSUNLOCK preference is 0, which is also what an unset key
            // returns. Interstitial providers are tried in order, with StartApp as the last
            // fallback, and the native banner is requested whichever provider ran.
            if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
            {
                if (HZInterstitialAd.IsAvailable())
                {
                    HZInterstitialAd.fetch();
                    HZInterstitialAd.show();
                }
                    else if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        
                    }
                    else if (Admob.Instance().isInterstitialReady())
                    {
                        Admob.Instance().showInterstitial();
                        Admob.Instance().loadInterstitial();
                    }
                    else
                    {
                        StartAppWrapper.loadAd();
                        StartAppWrapper.showAd();

                    }
                Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", "Native2");
            }
            LevelFailedPanel.SetActive(true);
        }


    }
}
