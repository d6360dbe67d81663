using UnityEngine;

public class Notification : MonoBehaviour
{
    // Static so the track switch can read it. Start resets it because statics outlive a scene
    // reload.
    public static bool IsEntrTrain;
    void Start()
    {
        IsEntrTrain = false;
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "PlayerTrain")
        {
            IsEntrTrain = true;
        }
    }
}
