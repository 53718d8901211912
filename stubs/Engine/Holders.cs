// Stands in for the Unity engine (no renderer, no physics): plain holders for what Unity would
// render, play or simulate, and the inspector attributes.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour { }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
    public class SkinnedMeshRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public float maxDistance = 500f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop here, since no clip ever plays, while in Unity it turns
        /// false once a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
    }

    public enum RigidbodyInterpolation { None = 0 }

    [Flags]
    public enum RigidbodyConstraints { FreezePositionY = 4 }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public RigidbodyInterpolation interpolation;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Behaviour { public bool isTrigger; }
    public class SphereCollider : Collider { }
    public class BoxCollider : Collider { public Vector3 center; public Vector3 size = Vector3.one; }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } }
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
