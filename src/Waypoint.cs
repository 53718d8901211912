/*
 * Has only empty Start and Update, so it adds no runtime behaviour.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour
{
	void Start ()
    {
        
    }
	
	
	void Update ()
    {
		
	}
}
