/// <summary>
/// Enemy behaviour state: per-frame update plus patrol, chase and attack transitions.
/// </summary>
public interface IEnemyState {
	void UpdateState();
	void ToPatrolState();
	void ToChaseState( GameShip other );
	void ToAttackState( GameShip other );
}
