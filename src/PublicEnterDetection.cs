using UnityEngine;

public class PublicEnterDetection : MonoBehaviour
{
    // Static so GateHandling can read and clear it. Start resets it because statics outlive a
    // scene reload.
    public static bool IsEnter;
    void Start()
    {
        IsEnter = false;
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Public")
        {
            IsEnter = true;
        }
    }
}
