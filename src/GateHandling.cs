/*
 * Drives a boarding sequence. Tagged passengers, doors and main cameras are collected once at
 * start, and the gate button appears after six seconds. Clicking it opens the doors and sets the
 * passengers walking. When PublicEnterDetection.IsEnter is raised, the doors close and the flag is
 * consumed. Two seconds later the speed slider appears and the main cameras turn off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GateHandling : MonoBehaviour
{
    private GameObject[] Public,AnimatedGate,MainCamera ;
    public GameObject DoorOpenSound;
    bool IsCameraOff;
    public GameObject GateControlButton;
    public GameObject SliderC;
    public Text SliderSpeedText;
    bool IsClick;
    void Start()
    {
        // Objects are gathered only here, so ones that are inactive now or spawned later are never
        // moved or toggled.
        Public = GameObject.FindGameObjectsWithTag("Public");
        AnimatedGate = GameObject.FindGameObjectsWithTag("AnimatedDoor");
        MainCamera = GameObject.FindGameObjectsWithTag("MainCam");
        StartCoroutine("GateOpenButton");
    }
    void Update()
    {
        // Shows the slider value times 15, so a value of 2 displays as 30.
        SliderSpeedText.text = "" + SliderC.GetComponent<Slider>().value * 15;
        if (IsClick == true)
        {
            // After the click, passengers walk forward one unit per second in local space. IsClick
            // is never reset here.
            for (int x = 0; x < Public.Length; x++)
                Public[x].transform.Translate(Vector3.forward * Time.deltaTime);
        }
        if (PublicEnterDetection.IsEnter == true)
        {
            for (int a = 0; a < AnimatedGate.Length; a++)
            {
                AnimatedGate[a].GetComponent<Animator>().SetBool("OpenDoor", false);
            }
            StartCoroutine("MainCameraOff");
            // Clearing the static flag makes this branch run once per detection instead of every
            // frame.
            PublicEnterDetection.IsEnter = false;
        }
    }
    public void OnGAteButtonClick()
    {
        DoorOpenSound.SetActive(true);
        GateControlButton.SetActive(false);
        for (int a = 0; a < AnimatedGate.Length; a++)
        {
            AnimatedGate[a].GetComponent<Animator>().SetBool("OpenDoor", true);
        }
        for (int x = 0; x < Public.Length; x++)
            Public[x].GetComponent<Animator>().SetBool("Walk", true);
        IsClick = true;
        
    }
    IEnumerator GateOpenButton()
    {
        yield return new WaitForSeconds(6f);
        GateControlButton.SetActive(true);
    }
    IEnumerator MainCameraOff()
    {
        yield return new WaitForSeconds(2f);
        SliderC.SetActive(true);
        for(int x = 0; x < MainCamera.Length; x++)
        MainCamera[x].SetActive(false);
    }
}
