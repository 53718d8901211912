/*
 * Base for ground targets: it holds a settable armor value and a list of port buildings, and it
 * picks up the ArmorIndicator found among its children when it wakes.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameGroundUnit : GameUnit
{
    public SphereCollider sphereCollider;
    public List<GameGroundBuilding> portBuildings;

    private float _currentArmor;

    public float CurrentArmor { get { return _currentArmor; } set { _currentArmor = value; } }
    public bool debug;

    void Awake()
    {
        armorIndicator = GetComponentInChildren<ArmorIndicator>();
    }

    void Update()
    {
    }
}
