using System.Collections;
using UnityEngine;

/// <summary>
/// A sea beast: it has armor that hits wear down (and its armor bar with it), and it dies once
/// through GameUnit.Death when the armor is gone, then sinks out of sight.
/// </summary>
public class Animal : GameUnit
{
    public float armor = 100f;
    public float sinkTime = 2f;
    public float sinkSpeed = 2f;

    private float _maxArmor;

    void Awake()
    {
        team = TeamType.SeaBeast;
        _maxArmor = armor;
        armorIndicator = GetComponentInChildren<ArmorIndicator>();
    }

    public override void Init()
    {
        if (armorIndicator != null)
        {
            armorIndicator.Init(_maxArmor, Color.red);
            armorIndicator.Value = armor;
        }
    }

    public override void TakeDamage(GameUnit owner, float dmg)
    {
        if (IsDestroy) return;

        armor -= dmg;
        base.TakeDamage(owner, dmg);

        if (armor <= 0)
        {
            Death(owner);
        }
    }

    public override void Death(GameUnit owner)
    {
        base.Death(owner);

        // A beast sunk by the player counts for the beast tally; GameUnit.Death counts its achievement.
        if (owner != null && owner == GameManager.Instance.playerShip)
        {
            DataContainer.instance.playerData.BeastsCount++;
        }

        StartCoroutine(Sink());
    }

    IEnumerator Sink()
    {
        float timer = 0;
        while (timer < sinkTime)
        {
            timer += Time.deltaTime;
            transform.position += Vector3.down * sinkSpeed * Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
