/*
 * Runs in edit mode and works on children named Name2destroy when a flag is set. One pass deletes
 * some of those children. Another adds a BoxCollider to each, or reconfigures the one already
 * there, with the chosen trigger, size and center. Each flag clears itself after its pass.
 */
using UnityEngine;
using System.Collections.Generic;
[ExecuteInEditMode]
public class countobject : MonoBehaviour
{
    public Transform[] prefab;
    public List<GameObject> destroylist;
    public int count;
    public bool oneshot;
    public bool boxadd;
    public bool IsTrigger;
    public string Name2destroy;
    public Vector3 boxsize;
    public Vector3 height;
    void DestroyNamedChildren()
    {
        if (oneshot)
        {
            prefab = gameObject.GetComponentsInChildren<Transform>();
            count = prefab.Length;


            for (int i = 0; i < count; i++)
            {
                // Index 0 is this object itself, so i % 4 == 1 deletes only matching entries at
                // indices 1, 5, 9 and so on.
                if (prefab[i] != null && prefab[i].gameObject.name == Name2destroy && (i % 4 == 1))
                {
                    DestroyImmediate(prefab[i].gameObject);
                }

            }
            // Clearing the flag keeps Update, which runs on every editor change, from repeating
            // the deletion.
            oneshot = false;
        }
    }
    void AddBoxColliders()
    {
        if (boxadd)
        {
            prefab = gameObject.GetComponentsInChildren<Transform>();
            count = prefab.Length;
            for (int i = 0; i < count; i++)
            {
                if (prefab[i].gameObject.name == Name2destroy)
                {
                    if (!prefab[i].gameObject.GetComponent<BoxCollider>())
                    {
                        prefab[i].gameObject.AddComponent<BoxCollider>();
                    }
                    prefab[i].gameObject.GetComponent<BoxCollider>().isTrigger = IsTrigger;
                    prefab[i].gameObject.GetComponent<BoxCollider>().size = boxsize;
                    prefab[i].gameObject.GetComponent<BoxCollider>().center = height;
                }

            }
            boxadd = false;
        }
    }

    void Update()
    {
        DestroyNamedChildren();
        AddBoxColliders();
    }
}
