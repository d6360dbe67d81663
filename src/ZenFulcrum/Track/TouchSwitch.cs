/*
 * Clicking this object's slider above 50 flips the track switch when a train has entered, and any
 * click off 50 resets the slider to 50 one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.Track
{
  public class TouchSwitch : MonoBehaviour
  {
    public TrackSwitcher switcher;

    public void OnMouseDown()
    {


      if (gameObject.GetComponent<UnityEngine.UI.Slider>().value > 50)
      {
        print("wahat");

        if (Notification.IsEntrTrain)
          switcher.Switch();

        StartCoroutine("SliderC");


      }

      // A value of exactly 50 matches neither branch, so nothing happens.
      if (gameObject.GetComponent<UnityEngine.UI.Slider>().value < 50)
      {
        StartCoroutine("SliderC");
      }

    }



      IEnumerator SliderC()
    {

      yield return new WaitForSeconds(1f);

      gameObject.GetComponent<UnityEngine.UI.Slider>().value = 50;
      yield break;
    }

  }
}
