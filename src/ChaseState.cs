using UnityEngine;

/// <summary>
/// Sails at full sail toward the target until it is within attack range; loses it when the target
/// is gone or gets farther than one and a half times the sight range.
/// </summary>
public class ChaseState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    public ChaseState(StatePatternEnemy statePatternEnemy)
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

        float distance = enemy.DistanceTo(target);
        if (distance > enemy.sightRange * 1.5f)
        {
            ToPatrolState();
            return;
        }
        if (distance <= enemy.attackRange)
        {
            ToAttackState(target);
            return;
        }

        enemy.Controller.sail = 1f;
        enemy.Controller.SteerTowards(target.transform.position);
    }

    public void ToPatrolState()
    {
        enemy.target = null;
        enemy.currentState = enemy.patrolState;
    }

    public void ToChaseState(GameShip other)
    {
        enemy.target = other;
    }

    public void ToAttackState(GameShip other)
    {
        enemy.target = other;
        enemy.currentState = enemy.attackState;
    }
}
