using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers for the scene builders: objects, components, buttons and labels.
/// </summary>
public static class Build
{
    /// <summary>
    /// Full-screen panels of the scene being played: an active panel takes the clicks meant for
    /// what lies under it (earlier siblings of it or of its ancestors), as its background would.
    /// </summary>
    public static readonly HashSet<GameObject> Panels = new HashSet<GameObject>();

    public static T Panel<T>(T component) where T : Component
    {
        Panels.Add(component.gameObject);
        return component;
    }

    /// <summary>The scene's DataContainer with its SaveDataContainer, holding the player's data.</summary>
    public static void Container(PlayerData data)
    {
        var dataObj = Obj("DataContainer");
        var container = Add<DataContainer>(dataObj);
        container.playerData = data;
        container.SaveData = Add<SaveDataContainer>(dataObj);
    }

    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    public static GameObject Obj(string name, Transform parent, Vector3 position)
    {
        var go = Obj(name, parent);
        go.transform.position = position;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    /// <summary>A new object with one component.</summary>
    public static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// A button object with a child "Text" label; onClick is its inspector wiring.
    /// </summary>
    public static Button Btn(string name, Transform parent, UnityAction onClick = null, string label = null)
    {
        var go = Obj(name, parent);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        if (onClick != null) button.onClick.AddPersistentListener(onClick);
        Label("Text", go.transform, label ?? name.ToUpperInvariant());
        return button;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent, bool active = true)
    {
        return Add<Image>(name, parent, active);
    }

    public static Sprite Spr(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>Sets a [SerializeField] private field, as the inspector does.</summary>
    public static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
            .SetValue(target, value);
    }
}
