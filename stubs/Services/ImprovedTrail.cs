// Stand-in for the trail renderer asset: no trail is drawn here, it only holds the opacity it is given.
using UnityEngine;

public class ImprovedTrail : MonoBehaviour
{
    public float alpha;
}
