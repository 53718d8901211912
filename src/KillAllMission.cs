/*
 * Adds nothing to KillOrDestroyMission and inherits all of its behaviour.
 */
using UnityEngine;

public class KillAllMission : KillOrDestroyMission
{
    
}
