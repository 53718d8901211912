/*
 * Base for ship weapons whose subclasses override Fire, sound and effect. Reloading compares the
 * owner's loadingTime with its reloadTime field, so _owner must be set first.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{

    internal GameShip _owner;

    public bool Reloading {
        get {
            return _owner.loadingTime < _owner.reloadTime;
        }
    }

    public virtual AudioClip FireSoundClip()
    {
        return ResourcesData.Instance.fireMachingunSoundClip;
    }

    public virtual GameObject FireEffect()
    {
        return ResourcesData.Instance.machingunFire;
    }

    public virtual void Fire()
    {

    }

    public virtual void Init() { }

    void Start()
    {
    }

    internal virtual void Update()
    {

    }
}
