/*
 * Sets up a train level from two saved PlayerPrefs values, then detects when the player's train
 * has stayed in this object's trigger long enough to finish the level. Start reads "LevelMood" to
 * pick the skybox, the rock textures and the terrain splat layers. It then reads "Level" to keep
 * one train active, enable one camera button, and move this object and StopBarrier1 into place.
 * OnTriggerStay counts time while a "PlayerTrain"-tagged collider stays inside. Past three seconds
 * it shows the completion panel, may show ads, calls LevelManager to write the next unlock key,
 * and pauses with timeScale 0. Three public toggle methods switch night lighting, snow and rain
 * through counters that cycle 0, 1, 0.
 */
using UnityEngine;
using System.Collections;
using Heyzap;
using admob;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using StartApp;
using UnityEngine.SceneManagement;
public class LevelHandler : MonoBehaviour {
    public GameObject LevelCmpltPanel;
    /// <summary>
    /// Only one of the four trains stays active per level, because Start deactivates the other
    /// three. For example, level 2 keeps Train2, while levels 3 and 5 both keep Train3.
    /// </summary>
    public GameObject Train1, Train2, Train3, Train4;
    public Terrain Terrain;
    /// <summary>
    /// Splat texture sets indexed by LevelMood: Tex1 serves mood 1, Tex2 mood 2 and so on. Each
    /// array's length becomes the number of terrain layers.
    /// </summary>
    public Texture2D[] Tex1, Tex2, Tex3, Tex4, Tex5;
    /// <summary>
    /// Rock and Rock1 are material references whose main texture Start swaps, so every renderer
    /// sharing these material objects shows the new texture. Moods 1, 3 and 4 use Texture2 and
    /// Texture4; moods 2 and 5 use Texture1 and Texture3.
    /// </summary>
    public Material Rock;
    public Texture Texture1, Texture2;
    public Material Rock1;
    public Texture Texture3, Texture4;
    /// <summary>
    /// NightSkyboxClick swaps to NightSkybox and back again, restoring the same mood skybox Start
    /// chose.
    /// </summary>
    public Material DesertSkyBox, GreenSkyBox, SnowSkyBox, NightSkybox;
    public GameObject Snow, Rain;
    /// <summary>
    /// Start indexes this array from 0 to 3, so it needs at least four elements. Within each
    /// five-level cycle, step 1 enables index 0, step 2 index 1, steps 3 and 5 index 2, and step 4
    /// index 3.
    /// </summary>
    public GameObject[] CameraButtons;
    /// <summary>
    /// Seconds a PlayerTrain collider has spent inside the trigger. It is only ever increased, so
    /// time from separate visits adds up.
    /// </summary>
    float Timer = 0;
    /// <summary>
    /// Toggle counters: each goes to 1 on the first call and back to 0 on the second. Odd calls
    /// turn an effect on and even calls turn it off.
    /// </summary>
    int Counter = 0, SnowCounter = 0, RainCounter = 0;
    public GameObject SpeedLimitText;
    public GameObject[] HeadLights;
    /// <summary>
    /// Start repositions and rotates this together with this object for each level layout.
    /// </summary>
    public GameObject StopBarrier1;
    // Use this for initialization
    void Start()
    {
        // Reset because OnTriggerStay leaves timeScale at 0 when a level finishes. It must come
        // before the coroutine starts, since WaitForSeconds counts scaled time and would never
        // finish at 0.
        Time.timeScale = 1;
        // Started by name; it hides SpeedLimitText six scaled seconds after the scene starts.
        StartCoroutine("GameSpeedLimit");

        // LevelMood 1 to 5 picks the skybox, rock textures and terrain layers. Any other value,
        // including the 0 that PlayerPrefs returns for a missing key, leaves the scene's existing
        // look untouched.
        if (PlayerPrefs.GetInt("LevelMood") == 1)
        {
            Rock.SetTexture("_MainTex", Texture2);
            Rock1.SetTexture("_MainTex", Texture4);
            RenderSettings.skybox = DesertSkyBox;
            // A fresh array replaces terrainData.splatPrototypes wholesale. Each prototype only
            // gets its texture; every other property keeps its constructor default.
            SplatPrototype[] NewSplat = new SplatPrototype[Tex1.Length];
            for (int i = 0; i < Tex1.Length; i++)
            {
                NewSplat[i] = new SplatPrototype();
                NewSplat[i].texture = Tex1[i];
            }
            Terrain.terrainData.splatPrototypes = NewSplat;
            
        }
        if (PlayerPrefs.GetInt("LevelMood") == 2)
        {
            RenderSettings.skybox = GreenSkyBox;
            Rock.SetTexture("_MainTex", Texture1);
            Rock1.SetTexture("_MainTex", Texture3);
            SplatPrototype[] NewSplat = new SplatPrototype[Tex2.Length];
            for (int i = 0; i < Tex2.Length; i++)
            {
                NewSplat[i] = new SplatPrototype();
                NewSplat[i].texture = Tex2[i];
            }
            Terrain.terrainData.splatPrototypes = NewSplat;
        }
        if (PlayerPrefs.GetInt("LevelMood") == 3)
        {
            RenderSettings.skybox = DesertSkyBox;
            Rock.SetTexture("_MainTex", Texture2);
            Rock1.SetTexture("_MainTex", Texture4);
            SplatPrototype[] NewSplat = new SplatPrototype[Tex3.Length];
            for (int i = 0; i < Tex3.Length; i++)
            {
                NewSplat[i] = new SplatPrototype();
                NewSplat[i].texture = Tex3[i];
            }
            Terrain.terrainData.splatPrototypes = NewSplat;
        }
        if (PlayerPrefs.GetInt("LevelMood") == 4)
        {
            Rock.SetTexture("_MainTex", Texture2);
            Rock1.SetTexture("_MainTex", Texture4);
            RenderSettings.skybox = DesertSkyBox;
            SplatPrototype[] NewSplat = new SplatPrototype[Tex4.Length];
            for (int i = 0; i < Tex4.Length; i++)
            {
                NewSplat[i] = new SplatPrototype();
                NewSplat[i].texture = Tex4[i];
            }
            Terrain.terrainData.splatPrototypes = NewSplat;
        }
        if (PlayerPrefs.GetInt("LevelMood") == 5)
        {
            Rock.SetTexture("_MainTex", Texture1);
            Rock1.SetTexture("_MainTex", Texture3);
            RenderSettings.skybox = SnowSkyBox;
            SplatPrototype[] NewSplat = new SplatPrototype[Tex5.Length];
            for (int i = 0; i < Tex5.Length; i++)
            {
                NewSplat[i] = new SplatPrototype();
                NewSplat[i].texture = Tex5[i];
            }
            Terrain.terrainData.splatPrototypes = NewSplat;
        }
        // Levels repeat in a cycle of five: levels 1, 6, 11, 16 and 21 share one setup, and 2, 7,
        // 12, 17 and 22 share the next. Steps 3 and 5 of each cycle share a single placement. A
        // missing or out-of-range Level leaves all trains active and no camera button shown.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // This layout keeps Train1 and leaves this object and StopBarrier1 where the scene
            // placed them.
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            // Moving this object moves the trigger that OnTriggerStay watches, so the finish zone
            // and the barrier are relocated together per layout.
            StopBarrier1.transform.position = new Vector3(260, -4.47f, 829.68f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.1f, 352.29f);
            StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }
        // Identical to level 3: same train, camera button, positions and barrier rotation.
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            StopBarrier1.transform.position = new Vector3(260, -4.47f, 829.68f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.1f, 352.29f);
            StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 11)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 12)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            StopBarrier1.transform.position = new Vector3(260, -4.47f, 829.68f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);
        }
        if (PlayerPrefs.GetInt("Level") == 13)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 14)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.1f, 352.29f);
            StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 15)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 16)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 17)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            StopBarrier1.transform.position = new Vector3(260, -4.47f, 829.68f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);
        }
        if (PlayerPrefs.GetInt("Level") == 18)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 19)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.1f, 352.29f);
            StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 20)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 21)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 22)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            StopBarrier1.transform.position = new Vector3(260, -4.47f, 829.68f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);
        }
        if (PlayerPrefs.GetInt("Level") == 23)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level") == 24)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.1f, 352.29f);
            StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }
        if (PlayerPrefs.GetInt("Level") == 25)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }
    /// <summary>
    /// Writes "T" under the unlock key for the level after the current one; for example, Level 7
    /// writes "Level_unlock8". Levels 5, 10, 15, 20 and 25 hit empty branches and write nothing, as
    /// does any value outside 1 to 25.
    /// </summary>
    public void LevelManager()
    {
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            PlayerPrefs.SetString("Level_unlock2", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetString("Level_unlock3", "T");
        }
    
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetString("Level_unlock4", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetString("Level_unlock5", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
        }
        // A new if chain starts every five levels. Each Level value matches at most one branch
        // across all chains, so they behave like a single chain.
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            PlayerPrefs.SetString("Level_unlock7", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetString("Level_unlock8", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetString("Level_unlock9", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetString("Level_unlock10", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
        }
        if (PlayerPrefs.GetInt("Level") == 11)
        {
            PlayerPrefs.SetString("Level_unlock12", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            PlayerPrefs.SetString("Level_unlock13", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            PlayerPrefs.SetString("Level_unlock14", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            PlayerPrefs.SetString("Level_unlock15", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 15)
        {
        }
        if (PlayerPrefs.GetInt("Level") == 16)
        {
            PlayerPrefs.SetString("Level_unlock17", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 17)
        {
            PlayerPrefs.SetString("Level_unlock18", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 18)
        {
            PlayerPrefs.SetString("Level_unlock19", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 19)
        {
            PlayerPrefs.SetString("Level_unlock20", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {
        }
        if (PlayerPrefs.GetInt("Level") == 21)
        {
            PlayerPrefs.SetString("Level_unlock22", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 22)
        {
            PlayerPrefs.SetString("Level_unlock23", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 23)
        {
            PlayerPrefs.SetString("Level_unlock24", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 24)
        {
            PlayerPrefs.SetString("Level_unlock25", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 25)
        {
        }
        // Runs for every level value and removes the native banner registered as "Native2", the
        // same name OnTriggerStay passes when showing it.
        Admob.Instance().removeNativeBanner("Native2");
    }
    /// <summary>
    /// The first call switches to night: NightSkybox, ambient intensity 0.2 and all headlights on.
    /// The second call restores the mood's skybox, full ambient intensity and headlights off. It
    /// then resets Counter so the cycle repeats.
    /// </summary>
    public void NightSkyboxClick()
    {
        Counter++;
        if (Counter == 1)
        {
            RenderSettings.skybox = NightSkybox;
            RenderSettings.ambientIntensity = 0.2f;
            for (int i = 0; i < HeadLights.Length; i++)
            {
                HeadLights[i].SetActive(true);
            }
        }
        if (Counter == 2)
        {
            Counter = 0;
            // Mirrors the skybox choice in Start. If LevelMood is outside 1 to 5, no branch
            // matches and NightSkybox stays, even though ambient light and headlights are reset.
            if (PlayerPrefs.GetInt("LevelMood") == 1)
            {
                RenderSettings.skybox = DesertSkyBox;
            }
            if (PlayerPrefs.GetInt("LevelMood") == 2)
            {
                RenderSettings.skybox = GreenSkyBox;
            }
            if (PlayerPrefs.GetInt("LevelMood") == 3)
            {
                RenderSettings.skybox = DesertSkyBox;
            }
            if (PlayerPrefs.GetInt("LevelMood") == 4)
            {
                RenderSettings.skybox = DesertSkyBox;
            }
            if (PlayerPrefs.GetInt("LevelMood") == 5)
            {
                RenderSettings.skybox = SnowSkyBox;
            }
            RenderSettings.ambientIntensity = 1f;
            for (int i = 0; i < HeadLights.Length; i++)
            {
                HeadLights[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so the text stays up longer if timeScale is lowered and
    /// never hides while timeScale is 0.
    /// </summary>
    IEnumerator GameSpeedLimit()
    {
        yield return new WaitForSeconds(6f);
        SpeedLimitText.SetActive(false);
    }
    /// <summary>
    /// Same two-state toggle as NightSkyboxClick, applied to the Snow object.
    /// </summary>
    public void OnClickSnow()
    {
        SnowCounter++;
        if (SnowCounter == 1)
        {
            Snow.SetActive(true);
          
        }
        if (SnowCounter == 2)
        {
            Snow.SetActive(false);
            SnowCounter = 0;
        }
    }
    /// <summary>
    /// Same toggle for the Rain object, with its own counter, so snow and rain switch independently
    /// of each other.
    /// </summary>
    public void OnClickRain()
    {
        RainCounter++;
        if (RainCounter == 1)
        {
            Rain.SetActive(true);
          
        }
        if (RainCounter == 2)
        {
            Rain.SetActive(false);
            RainCounter = 0;
        }
    }
    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Called each physics step while another collider overlaps this object's trigger; only
    /// colliders tagged "PlayerTrain" add time.
    /// </summary>
    void OnTriggerStay(Collider Other)
    {
        if(Other.gameObject.tag == "PlayerTrain")
        {
            // Accumulates deltaTime; at a 0.02 s step it passes 3 after about 150 steps. Since it
            // never resets, a train that already stayed 2 s needs only just over 1 s more.
            Timer += Time.deltaTime;
            // Logs the running total on every physics step the train stays inside.
            print("T" + Timer);
            // Completion needs more than three seconds inside and the static IsBarrierCollide flag
            // on ExplosionParticleAffect to be false. While that flag is true, time keeps building
            // but nothing completes.
            if(Timer > 3 && !ExplosionParticleAffect.IsBarrierCollide   )
            {
                // Disabling the BoxCollider stops the trigger events it generates, so the panel,
                // ads, unlock write and pause happen once per scene load.
                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                LevelCmpltPanel.SetActive(true);
                // GetInt returns 0 when "ADSUNLOCK" was never saved, so ads run unless a non-zero
                // value has been stored under that key.
                if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
                {
                    // Tries one interstitial source in order: Unity Ads, then AdMob, then Heyzap.
                    // It falls back to StartApp when none of the first three reports ready, so
                    // only one source is asked to show per completion.
                    if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    else if (Admob.Instance().isInterstitialReady())
                    {
                        Admob.Instance().showInterstitial();
                        // Loading right after showing queues the next AdMob interstitial, so
                        // isInterstitialReady can be true at a later completion.
                        Admob.Instance().loadInterstitial();
                    }
                    else if (HZInterstitialAd.IsAvailable())
                    {
                        HZInterstitialAd.fetch();
                        HZInterstitialAd.show();
                    }
                    else
                    {
                        StartAppWrapper.loadAd();
                        StartAppWrapper.showAd();
                    }
                    // Shown whichever interstitial branch ran, under the name "Native2" that
                    // LevelManager uses to remove it.
                    Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID", "Native2");

                }


                // The unlock is written before the pause. Setting timeScale to 0 then freezes
                // scaled time and physics steps until something sets it back, as Start does when
                // the scene loads again.
                LevelManager();
                Time.timeScale = 0;
            }
        }
    }
}
