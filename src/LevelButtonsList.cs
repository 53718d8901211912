/*
 * On Start, refreshes every LevelButton under it that is active, since GetComponentsInChildren
 * skips inactive objects by default. It does this by calling their OnEnable directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelButtonsList : MonoBehaviour
{
    public Sprite blankImage;

    public List<GameObject> block1;
    public List<GameObject> block2;
    public List<GameObject> block3;

    void Start()
    {
        foreach (var item in GetComponentsInChildren<LevelButton>())
        {
            item.OnEnable();
        }
    }
}
