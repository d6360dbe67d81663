/*
 * Handles trains entering this trigger. An OtherTrain-tagged collider sets the barrier's IsTrain
 * animator flag and switches the red light to green. A PlayerTrain-tagged collider reveals the
 * other train, the red light and a text object, and a coroutine hides the text two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BarrierAnimHandling : MonoBehaviour
{

    public GameObject Barrier, OtherTrain,RedLight,GreenLight,Text;
    private float Timer;
    private bool IsTrain;
    void Start()
    {
        // All three start hidden, so the other train appears only once the player train reaches
        // the trigger.
        OtherTrain.SetActive(false);
        GreenLight.SetActive(false);
        RedLight.SetActive(false);
    }


    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "OtherTrain")
        {
            Barrier.GetComponent<Animator>().SetBool("IsTrain", true);
            GreenLight.SetActive(true);
            RedLight.SetActive(false);

        }
        else if (Other.gameObject.tag == "PlayerTrain")
        {
            print("ttttttttttttttttttttttt");
            OtherTrain.SetActive(true);
            IsTrain = true;
            RedLight.SetActive(true);
            Text.SetActive(true);
            StartCoroutine("TextDisplay");
        }

    }
    IEnumerator TextDisplay()
    {
        yield return new WaitForSeconds(2f);
        Text.SetActive(false);
    }


}
