/*
 * Asset describing the ship's crew roles (quartermaster, navigator, boatswain and gunner), each
 * offering several setups with a name, price, avatar and stat bonuses. Each setup's unlock and
 * current flags live only at runtime. ShipCrewSave and CrewSetupsSave are the serializable mirror
 * that the save container fills and reads back, matched to the asset purely by array index.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "CrewData", menuName = "Data/CrewData")]
public class CrewData : ScriptableObject
{
    public ShipCrewMember[] shipCrewMembers;

    [System.Serializable]
    public class ShipCrewMember 
    {
        public enum ShipCrewMemberType 
        {
            Quartermaster,
            Navigator,
            Boatswain,
            Gunner
        }

        public ShipCrewMemberType shipMemberType;

        /// <summary>
        /// The save container writes exactly three setups per member and reads setup[0] to
        /// setup[2]. Every member therefore needs at least three entries here, and entries past the
        /// third are not saved.
        /// </summary>
        public SetUp[] setup;

        public ShipCrewMember(ShipCrewMemberType shipMemberType, SetUp[] setup)
        {
        }

        [System.Serializable]
        public class SetUp
        {
            public string memberName;
            public int price;

            [System.Serializable]
            public class Bonus
            {
                public StatType bonusType;
                public float bonusValue;
            }
            public Bonus[] bonus;
            /// <summary>
            /// These fields are private and not marked SerializeField, so Unity keeps them out of
            /// the asset; their values come from the save file or the defaults.
            /// </summary>
            private bool _unlock;
            private bool _current;
            public Sprite avatar;
            public bool Unlock { get { return _unlock; } set { _unlock = value; } }
            public bool Current { get { return _current; } set { _current = value; } }
        }
    }
}

/// <summary>
/// Positions in shipCrewMembers and setups must line up with the asset arrays, because loading
/// copies flags back by index only.
/// </summary>
[System.Serializable]
public class ShipCrewSave
{
    [System.Serializable]
    public class ShipCrewMemberSave
    {
        public CrewSetupsSave[] setups;
    }
    public ShipCrewMemberSave[] shipCrewMembers;
}

[System.Serializable]
public class CrewSetupsSave
{
    public bool unlock;
    public bool current;
}
