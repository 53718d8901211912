using UnityEngine;

/// <summary>
/// Turns the nearer broadside to the target at half sail and fires it (thisShip.Fire keeps the
/// reload) once the target lies within `aimAngle` of that side; chases again when the target gets
/// out of attack range, patrols when it is gone.
/// </summary>
public class AttackState : IEnemyState
{
    private readonly StatePatternEnemy enemy;
    public float aimAngle = 15f;

    public AttackState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    public void UpdateState()
    {
        GameShip target = enemy.target;
        if (!StatePatternEnemy.IsAlive(target))
        {
            ToPatrolState();
            return;
        }

        if (enemy.DistanceTo(target) > enemy.attackRange * 1.2f)
        {
            ToChaseState(target);
            return;
        }

        Transform ship = enemy.transform;
        Vector3 dirToTarget = target.transform.position - ship.position;
        dirToTarget.y = 0;
        Vector3 right = ship.right;
        right.y = 0;

        // +1 when the target lies to starboard, -1 to port; the bow turns 90° away from it.
        float side = Vector3.Dot(dirToTarget, right) >= 0 ? 1f : -1f;
        Vector3 heading = Quaternion.AngleAxis(-90f * side, Vector3.up) * dirToTarget;

        enemy.Controller.sail = 0.5f;
        enemy.Controller.SteerTowards(ship.position + heading);

        if (Vector3.Angle(right * side, dirToTarget) <= aimAngle)
        {
            enemy.thisShip.Fire(dirToTarget);
        }
    }

    public void ToPatrolState()
    {
        enemy.target = null;
        enemy.currentState = enemy.patrolState;
    }

    public void ToChaseState(GameShip other)
    {
        enemy.target = other;
        enemy.currentState = enemy.chaseState;
    }

    public void ToAttackState(GameShip other)
    {
        enemy.target = other;
    }
}
