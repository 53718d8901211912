/*
 * Holds no logic; its empty Start does nothing at runtime.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
    void Start()
    {
        
    }

	
	
}
