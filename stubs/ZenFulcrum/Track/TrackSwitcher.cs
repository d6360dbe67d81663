// Stand-in for the track asset's switch component: it holds which of its two branches the track
// leads to, and Switch() flips it.
using UnityEngine;

namespace ZenFulcrum.Track
{
    public class TrackSwitcher : MonoBehaviour
    {
        public bool switched;

        public void Switch()
        {
            switched = !switched;
            print(gameObject.name + ": track leads to the " + (switched ? "side" : "main") + " branch");
        }
    }
}
