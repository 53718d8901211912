using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The AI of a ship: patrol along the waypoints, chase and attack. Ships hostile to the player
/// (any team but the player's and the traders) chase it once it comes within sightRange; a trader
/// only fights whoever hits it (ToAttackState). A waiting bot holds its place until the player
/// comes within sightRange.
/// </summary>
public class StatePatternEnemy : MonoBehaviour
{
    public List<Transform> wayPoints = new List<Transform>();
    public bool isWait;

    public float sightRange = 40f;
    public float attackRange = 30f;
    public float waypointRange = 5f;

    [HideInInspector] public GameShip thisShip;
    [HideInInspector] public GameShip target;
    [HideInInspector] public int nextWayPoint;

    public IEnemyState currentState;
    [HideInInspector] public PatrolState patrolState;
    [HideInInspector] public ChaseState chaseState;
    [HideInInspector] public AttackState attackState;

    void Awake()
    {
        thisShip = GetComponent<GameShip>();
        patrolState = new PatrolState(this);
        chaseState = new ChaseState(this);
        attackState = new AttackState(this);
        currentState = patrolState;
    }

    public ShipController Controller
    {
        get { return thisShip.ShipController; }
    }

    public GameShip Player
    {
        get { return GameManager.Instance != null ? GameManager.Instance.playerShip : null; }
    }

    public bool IsHostileToPlayer
    {
        get
        {
            GameShip player = Player;
            return player != null && thisShip.team != player.team && thisShip.team != TeamType.Traders;
        }
    }

    public static bool IsAlive(GameShip ship)
    {
        return ship != null && !ship.IsDestroy;
    }

    public float DistanceTo(GameShip ship)
    {
        Vector3 offset = ship.transform.position - transform.position;
        offset.y = 0;
        return offset.magnitude;
    }

    /// <summary>
    /// Turns on the ship that hit it. A hit with no ship behind it changes nothing.
    /// </summary>
    public void ToAttackState(GameShip other)
    {
        if (!IsAlive(other) || other == thisShip) return;
        isWait = false;
        currentState.ToAttackState(other);
    }

    void Update()
    {
        if (thisShip.IsDestroy) return;
        currentState.UpdateState();
    }
}
