using UnityEngine;

/// <summary>
/// Map marker that is scaled up 100 times on start. Unless rotateControl is set, every frame it
/// forces a fixed world rotation of 90 degrees about x.
/// </summary>
public class MapMark : MonoBehaviour {

    public bool rotateControl;

    void Start () 
    {
        transform.localScale = new Vector3(100,100,100);
    }
	
	void Update () 
    {
        if (!rotateControl)
        {
            transform.rotation = Quaternion.Euler(90,0,0);
        }
	}
}
