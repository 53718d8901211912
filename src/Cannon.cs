using UnityEngine;

/// <summary>
/// One gun of a broadside. It fires along its own forward (out of the ship's side) and hits the
/// nearest unit in its line of fire within range. No physics runs: the line of fire is a cone of
/// `angle` degrees, or a strip `hitRadius` wide, around the forward on the XZ plane.
/// </summary>
public class Cannon : Gun
{
    public float range = 40f;
    public float angle = 15f;
    public float hitRadius = 3f;
    public float damage;

    public void Init(float damage)
    {
        this.damage = damage;
        _owner = GetComponentInParent<GameShip>();
    }

    public override void Fire()
    {
        PlaySound();
        SpawnEffect();

        GameUnit target = FindTarget();
        if (target != null)
        {
            // A building passes the hit on to its port through its onHit.
            _owner.DealDamage(target, damage);
        }
    }

    private void PlaySound()
    {
        AudioClip clip = FireSoundClip();
        if (clip == null) return;
        AudioSource source = GetComponent<AudioSource>();
        if (source == null && _owner != null) source = _owner.cannonsSnd;
        if (source != null)
        {
            source.PlayOneShot(clip);
        }
    }

    private void SpawnEffect()
    {
        GameObject effect = FireEffect();
        if (effect == null) return;
        GameObject fx = Instantiate(effect, transform.position, transform.rotation);
        if (fx.GetComponent<ParticlesLifeTimer>() == null)
        {
            fx.AddComponent<ParticlesLifeTimer>();
        }
    }

    /// <summary>
    /// Ships, beasts and port buildings can be hit. A port itself (GameGroundUnit) is hit through
    /// its buildings, so it is not a target of its own.
    /// </summary>
    private GameUnit FindTarget()
    {
        Vector3 origin = transform.position;
        Vector3 forward = transform.forward;
        forward.y = 0;
        if (forward.sqrMagnitude < 0.0001f) return null;
        forward.Normalize();

        GameUnit nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (GameUnit unit in FindObjectsOfType<GameUnit>())
        {
            if (unit == _owner || unit.IsDestroy || unit is GameGroundUnit) continue;

            Vector3 toUnit = unit.transform.position - origin;
            toUnit.y = 0;
            float along = Vector3.Dot(toUnit, forward);
            if (along <= 0 || toUnit.magnitude > range) continue;

            float lateral = (toUnit - forward * along).magnitude;
            if (Vector3.Angle(forward, toUnit) > angle && lateral > hitRadius) continue;

            if (along < nearestDistance)
            {
                nearestDistance = along;
                nearest = unit;
            }
        }
        return nearest;
    }
}
