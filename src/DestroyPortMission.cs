/*
 * Adds nothing to KillOrDestroyMission, so it runs with that class's target tracking unchanged.
 */
using UnityEngine;

public class DestroyPortMission : KillOrDestroyMission
{

}
