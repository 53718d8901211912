/*
 * Drives one ship, player or AI, through setup, firing, damage and sinking. Awake caches
 * components and decides isAi from whether a StatePatternEnemy is attached. Init then splits gun
 * damage, primes the reload clock and sets up the map mark; for the player it also sets up the
 * armor display and follow camera. Fire and Update share loadingTime as the reload clock.
 * TakeDamage lowers the armor held in GameShipStats and calls Death, which sinks the hull, pays
 * out supplies and progress, and removes the ship from GameManager. UnitStats must be filled
 * before Init, since Init reads its Damage and ReloadTime.
 */
using Warships;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameShip : GameUnit
{

    public string shipName;

    public float maxMovementSpeed = 7f;
    public float maxTurningSpeed = 60f;
    public bool canControl = true;

    public Rigidbody rigidBody;
    public SkinnedMeshRenderer[] sails;
    public AudioSource cannonsSnd;

    public List<Cannon> shipGuns;
    private ShipController _shipController;
    public GameShipStats _unitStats;

    public ArmorIndicator _armorIndicator;

    public GameObject destroydEffect;

    /// <summary>
    /// Gun.Reloading reads this reload length, but Fire and the cooldown image use
    /// UnitStats.ReloadTime, so the two values can differ.
    /// </summary>
    public float reloadTime = 1f;

    public ShipController ShipController
    {
        get
        {
            // Fetches the component on first use and caches it. Unity's null comparison also
            // treats a destroyed component as null, so it is looked up again.
            return _shipController != null ? _shipController : _shipController = GetComponent<ShipController>();
        }
        set { _shipController = value; }
    }
    public GameShipStats UnitStats
    {

        get { return _unitStats != null ? _unitStats : _unitStats = GetComponent<GameShipStats>(); }
        set { _unitStats = value; }
    }
    public ArmorIndicator ArmorIndicator
    {
        get
        {
            return _armorIndicator != null ? _armorIndicator : _armorIndicator = GetComponentInChildren<ArmorIndicator>();
        }
        set { _armorIndicator = value; }
    }
    /// <summary>
    /// Both speed properties return the maximums unchanged; GameShipStats.CurrentSpeed writes
    /// maxMovementSpeed directly.
    /// </summary>
    public float movementSpeed
    {
        get { return maxMovementSpeed; }
    }

    public float turningSpeed
    {
        get { return maxTurningSpeed; }
    }

    /// <summary>
    /// _LastPos starts at the origin, so the first LateUpdate reports a velocity measured from
    /// there rather than from the spawn point.
    /// </summary>
    Vector3 _LastPos = new Vector3();
    Vector3 _Velocity = new Vector3();
    public Vector3 velocity { get { return _Velocity; } }

    AttackBehaviour attackBehaviour;

    public GameObject[] attackHighlight;

    public bool isAi;

    private void Awake()
    {
        // Assigning a component to a bool uses Unity's implicit conversion: true when a
        // StatePatternEnemy is attached, false otherwise.
        isAi = gameObject.GetComponent<StatePatternEnemy>();
        rigidBody = GetComponent<Rigidbody>();
        ShipController = GetComponent<ShipController>();
        ArmorIndicator = GetComponentInChildren<ArmorIndicator>();
        shipGuns = gameObject.GetComponentsInChildren<Cannon>().ToList();
        UnitStats = GetComponent<GameShipStats>();
        rigidBody.interpolation = RigidbodyInterpolation.None;
    }

    public SpriteRenderer mapMark;


    [ContextMenu("INIT")]
    public override void Init()
    {
      
        foreach (var gun in shipGuns)
        {
            // Total damage is split across the guns and doubled: Damage 30 with 6 cannons gives 30
            // / 6 * 2 = 10 per gun. With no cannons the loop body never runs, so the division
            // never happens.
            gun.Init(UnitStats.Damage / shipGuns.Count * 2);
        }

        // Starting the clock at the full reload time lets the ship fire right after Init.
        loadingTime = UnitStats.ReloadTime;

        //Для ИИ
        if (isAi)
        {
            // AI ships lose every ShipTrail child object; only the player ship keeps its trails.
            ShipTrail[] trails = transform.GetComponentsInChildren<ShipTrail>();
            foreach (var trail in trails)
            {
                Destroy(trail.gameObject);
            }
        }
        else
        {
            // This uses the base-class armorIndicator field, not the ArmorIndicator property, and
            // hides the player's overhead armor bar. The player's armor is shown through the
            // IngameTankInfo set up below.
            if (armorIndicator != null)
            {
                armorIndicator.gameObject.SetActive(false);
            }
            else
            {
                armorIndicator = GetComponentInChildren<ArmorIndicator>();
                armorIndicator.gameObject.SetActive(false);
            }
            // The minimap tracks the player's transform, which needs a MapCanvasController in the
            // scene.
            FindObjectOfType<MapCanvasController>().playerTransform = gameObject.transform;
        }

        // ShipController reads input only on the player ship.
        ShipController.controlledByInput = !isAi;
        // Fire hands every shot to this object, so Init must run before Fire.
        attackBehaviour = new AttackBehaviour(transform, shipGuns);

        SetMapMark();

        if (!isAi)
        {
            ind = FindObjectOfType<IngameTankInfo>();
            ind.Init(UnitStats.CurrentArmor);
          
            // Every ship except Fortuna first gets this default distance. The switch then
            // overrides distance and height for the listed names; any other ship keeps this
            // distance and the camera's current height.
            if (shipName != "Fortuna")
            {
                FindObjectOfType<FollowCamera>().orbitDistance = -4.61f;
            }
            switch (shipName)
            {
                case "Fortuna":
                    FindObjectOfType<FollowCamera>().orbitDistance = -4.35f;
                    FindObjectOfType<FollowCamera>().orbitHeight = -9.31f;
                    break;
                case "Crossbones":
                    FindObjectOfType<FollowCamera>().orbitDistance = -2.29f;
                    FindObjectOfType<FollowCamera>().orbitHeight = -8.85f;
                    break;
                case "El Tiburon":
                    FindObjectOfType<FollowCamera>().orbitDistance = -2.15f;
                    FindObjectOfType<FollowCamera>().orbitHeight = -8.53f;
                    break;
                case "Crawling Swede":
                    FindObjectOfType<FollowCamera>().orbitDistance = -3.06f;
                    FindObjectOfType<FollowCamera>().orbitHeight = -9.1f;
                    break;
                case "White Pearl":
                    FindObjectOfType<FollowCamera>().orbitDistance = -2.34f;
                    FindObjectOfType<FollowCamera>().orbitHeight = -8.5f;
                    break;
                // Matching is exact, so the ship name must use this same typographic apostrophe.
                case "Neptune’s Crown":
                    FindObjectOfType<FollowCamera>().orbitDistance = -0.95f;
                    FindObjectOfType<FollowCamera>().orbitHeight = -8.59f;
                    break;
            }

        }
    }

    public Color GetMarkerColor()
    {
        // Ships of any team not listed, such as sea beasts, stay white.
        Color markerColor = Color.white;
        switch (team)
        {
            case TeamType.Pirates:
                markerColor = Color.black;
                break;

            case TeamType.Traders:
                markerColor = Color.yellow;
                break;

            case TeamType.Police:
                markerColor = Color.red;
                break;
        }

        return markerColor;
    }

    private void SetMapMark()
    {
        // Unity's implicit bool check skips ships with no mark assigned. The sprite depends on
        // team, so team must be set before Init calls this.
        if (!mapMark) return;

        switch (team)
        {
            case TeamType.Pirates:
                mapMark.sprite = GameManager.Instance.mapMarks[0];
                break;
            case TeamType.Police:
                mapMark.sprite = GameManager.Instance.mapMarks[1];
                break;
            case TeamType.Traders:
                mapMark.sprite = GameManager.Instance.mapMarks[2];
                break;
        }
        // The two-argument Vector3 leaves z at zero.
        mapMark.transform.localScale = new Vector3(1000, 1000);
        // The player's mark replaces the team sprite with entry 4, turns with the ship and is
        // raised to sorting order 5.
        if (!isAi)
        {
            mapMark.sprite = GameManager.Instance.mapMarks[4];
            mapMark.GetComponent<MapMark>().rotateControl = true;
            mapMark.sortingOrder = 5;
        }
    }

    private void SetGuneSound()
    {
        // Returns unless a source is already assigned. Otherwise it swaps that source for the
        // first AudioSource among the ship's children and limits its audible range to 50 units.
        if (!cannonsSnd) return;
        cannonsSnd = transform.GetComponentInChildren<AudioSource>();
        cannonsSnd.maxDistance = 50f;
    }

    public float loadingTime;


    public void Fire(Vector3 targetDir)
    {

        // While still reloading, the shot is dropped and the clock is not reset.
        if (loadingTime < UnitStats.ReloadTime) return;
   
            // The clock restarts before the stock check below, so a player shot cancelled for lack
            // of powder or cannonballs still costs a full reload.
            loadingTime = 0;

        if (!isAi)
        {



            // The stock is read before OnPlayerShoot spends one of each, so the last unit still fires.
            // Zero or less powder or cannonballs cancels the shot. AI ships never touch these stocks.
            if (ConsumbleItemsManager.Instance.Powder <= 0 || ConsumbleItemsManager.Instance.Cannonballs <= 0)
            {
                return;
            }


            ConsumbleItemsManager.Instance.OnPlayerShoot();
        }

            attackBehaviour.Fire(targetDir);
        
    }

    public void Heal()
    {

    }
    [ContextMenu("Attack")]
    public void test()
    {
        // Debug hook that deals 400 damage with no owner, so no kill is credited and the trader
        // cast in TakeDamage receives null.
        TakeDamage(null, 400);
    }

    public override void TakeDamage(GameUnit owner, float damage)
    {
        // Once the ship is destroyed, further hits are ignored, which keeps Death from running
        // twice.
        if (IsDestroy) return;
        // Armor is not clamped, so it can drop below zero.
        UnitStats.CurrentArmor -= damage;

        if (ArmorIndicator != null)
        {
            ArmorIndicator.Value = UnitStats.CurrentArmor;
        }
        if (!isAi)
        {
            if (ind != null)
            {
                ind.Value = UnitStats.CurrentArmor;
            }
        }
        // Zero counts as destroyed: a ship with 100 armor hit for 100 dies.
        if (UnitStats.CurrentArmor <= 0)
        {
            Death(owner);
        }

        // A hit on an AI trader turns it against its attacker. This also runs on the killing hit,
        // since nothing returns after Death. The cast throws if owner is a GameUnit that is not a
        // GameShip; a null owner passes through as null.
        if (isAi && team == TeamType.Traders)
        {
            GetComponent<StatePatternEnemy>().ToAttackState((GameShip)owner);
        }
    }

    public IngameTankInfo ind;
    [ContextMenu("Death")]
    public override void Death(GameUnit owner)
    {
        base.Death(owner);

        
        if (this == GameManager.Instance.playerShip)
        {
            GameManager.Instance.Lose();
        }

        // Turning off Boat and ShipTilt and enabling gravity below lets the hull fall.
        canControl = false;
        GetComponentInChildren<Boat>().enabled = false;
        GetComponentInChildren<ShipTilt>().enabled = false;
        GetComponent<Rigidbody>().useGravity = true;
        // The complement of FreezePositionY sets every other constraint flag, so the rigidbody can
        // only move vertically. The ship sinks straight down without drifting or rolling.
        GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;

        // Sinking a police or trader ship adds these supplies to the player's stock whoever the
        // killer was; other teams give nothing.
        switch (team)
        {
            case TeamType.Police:
                ConsumbleItemsManager.Instance.Food += 40;
                ConsumbleItemsManager.Instance.Cannonballs += 40;
                ConsumbleItemsManager.Instance.Powder += 30;
                break;
            case TeamType.Traders:
                ConsumbleItemsManager.Instance.Food += 40;
                ConsumbleItemsManager.Instance.Cannonballs += 40;
                ConsumbleItemsManager.Instance.Powder += 30;
                break;
        }

        if (GameManager.Instance.exlosionSnd != null)
        {
            GameManager.Instance.exlosionSnd.Play();
        }

        // Kills credited to the player add experience and advance every achievement of the
        // matching kill type. Police and beast kills also raise their counters.
        if (owner == GameManager.Instance.playerShip)
        {
            List<Achievement> achList = new List<Achievement>();
            switch (team)
            {

                case TeamType.Police:

                    DataContainer.instance.playerData.Exp += 20;
                    achList = DataContainer.instance.playerData.achievemntsData.achievement.Where(x => x.achievementType == AchievementType.KillPolice).ToList();
                    foreach (var ach in achList)
                    {
                        ach.IncrementAction();

                    }
                    DataContainer.instance.playerData.PoliceCount++;

                    break;
                case TeamType.Traders:
                    achList = DataContainer.instance.playerData.achievemntsData.achievement.Where(x => x.achievementType == AchievementType.KillTraders).ToList();
                    foreach (var ach in achList)
                    {
                        ach.IncrementAction();

                    }
                    DataContainer.instance.playerData.Exp += 10;
                    break;
                case TeamType.SeaBeast:
                    achList = DataContainer.instance.playerData.achievemntsData.achievement.Where(x => x.achievementType == AchievementType.KillBeast).ToList();

                    DataContainer.instance.playerData.BeastsCount++;
                    foreach (var ach in achList)
                    {
                        ach.IncrementAction();

                    }
                    break;
            }
        }
        // Runs last, after all rewards, to drop the ship from GameManager's list.
        GameManager.Instance.RemoveFromAllShips(this);
    }
        private void DisableObject()
    {
        gameObject.SetActive(false);
    }
    #region Physics
    private void LateUpdate()
    {
        Vector3 Position = transform.position;

        // Velocity is the distance moved this frame divided by the frame time: moving 0.1 units
        // over 0.02 s gives 5 units per second.
        _Velocity = (Position - _LastPos) * (1f / Time.deltaTime);
        _LastPos = Position;
    }
    #endregion

    private void Update()
    {
        loadingTime += Time.deltaTime;

        if (!isAi)
        {
            // The cooldown image fills as loadingTime nears ReloadTime. loadingTime keeps growing
            // after that, so the ratio goes past 1.
            GuiManager.instance.cdImage.fillAmount = loadingTime / UnitStats.ReloadTime;
        }

        // Only the player ship shows side highlights. The code below reads entries 0 and 1, so the
        // array needs two entries.
        if (isAi || attackHighlight == null || attackHighlight.Length < 1)
            return;

        // Lights the port highlight when the camera faces within 70 degrees of the ship's left,
        // and starboard likewise on the right. Left and right are 180 degrees apart, so both can't
        // be under 70 at once; looking along the bow or stern lights neither.
        if (Vector3.Angle(GameManager.Instance.mainCamera.transform.rotation * Vector3.forward, transform.rotation * Vector3.left) < 70)
        {
            attackHighlight[0].gameObject.SetActive(true);
        }
        else
            attackHighlight[0].gameObject.SetActive(false);

        if (Vector3.Angle(GameManager.Instance.mainCamera.transform.rotation * Vector3.forward, transform.rotation * Vector3.right) < 70)
        {
            attackHighlight[1].gameObject.SetActive(true);
        }
        else
            attackHighlight[1].gameObject.SetActive(false);
    }



}
