using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An island a treasure can be hidden on: the treasure hunts pick one of its spawn points and the
/// story hunt links the spawned treasure here.
/// </summary>
public class IslandArea : MonoBehaviour
{
    public List<SpawnPoint> treasureSpawnPoints;
    public Treasure treasure;
}
