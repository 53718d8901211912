// Stand-in for the RainMaker asset's rain effect: the rendering is not rebuilt here, the script only
// holds the settings the weather sets.
using UnityEngine;

namespace DigitalRuby.RainMaker
{
    public class RainScript : MonoBehaviour
    {
        public float RainIntensity;
        public bool EnableWind;
    }
}
