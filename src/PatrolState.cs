using UnityEngine;

/// <summary>
/// Sails from waypoint to waypoint at half sail (holds its place with none), and chases the player
/// when the ship is hostile and the player comes within sight. A waiting bot holds its place until
/// the player comes within sight.
/// </summary>
public class PatrolState : IEnemyState
{
    private readonly StatePatternEnemy enemy;

    public PatrolState(StatePatternEnemy statePatternEnemy)
    {
        enemy = statePatternEnemy;
    }

    public void UpdateState()
    {
        GameShip player = enemy.Player;
        bool playerInSight = StatePatternEnemy.IsAlive(player) && enemy.DistanceTo(player) <= enemy.sightRange;

        if (enemy.isWait)
        {
            if (!playerInSight)
            {
                Hold();
                return;
            }
            enemy.isWait = false;
        }

        if (playerInSight && enemy.IsHostileToPlayer)
        {
            ToChaseState(player);
            return;
        }

        Patrol();
    }

    private void Hold()
    {
        enemy.Controller.sail = 0;
        enemy.Controller.steering = 0;
    }

    private void Patrol()
    {
        var wayPoints = enemy.wayPoints;
        if (wayPoints == null || wayPoints.Count == 0)
        {
            Hold();
            return;
        }

        if (enemy.nextWayPoint >= wayPoints.Count) enemy.nextWayPoint = 0;
        Transform point = wayPoints[enemy.nextWayPoint];
        if (point == null)
        {
            enemy.nextWayPoint = (enemy.nextWayPoint + 1) % wayPoints.Count;
            Hold();
            return;
        }

        Vector3 offset = point.position - enemy.transform.position;
        offset.y = 0;
        if (offset.magnitude <= enemy.waypointRange)
        {
            enemy.nextWayPoint = (enemy.nextWayPoint + 1) % wayPoints.Count;
        }

        enemy.Controller.sail = 0.5f;
        enemy.Controller.SteerTowards(point.position);
    }

    public void ToPatrolState()
    {
    }

    public void ToChaseState(GameShip other)
    {
        enemy.target = other;
        enemy.currentState = enemy.chaseState;
    }

    public void ToAttackState(GameShip other)
    {
        enemy.target = other;
        enemy.currentState = enemy.attackState;
    }
}
