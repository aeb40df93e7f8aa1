// Plain stand-in for the Unity engine: objects and components, with only what the scripts and the host call;
// no physics, renderer or audio, only the state the scripts set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

#pragma warning disable CS0660, CS0661 // == is Unity's null check; Equals stays by reference.
public class Object
{
    public string name;
    internal bool destroyed;

    internal virtual bool Dead => destroyed;

    /// <summary>
    /// Destruction is immediate here, unlike Unity, which destroys at the end of the current frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        // A destroyed object takes its children with it.
        if (obj is GameObject go) { foreach (GameObject g in go.Subtree()) g.destroyed = true; }
        else obj.destroyed = true;
        Engine.StopDeadCoroutines();
    }

    // A destroyed object equals null and is false, as in Unity.
    public static implicit operator bool(Object obj) => obj is object && !obj.Dead;
    public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public Transform transform;
    bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        all.Add(this);
        AddComponent<Transform>();
    }

    public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        active = value;
        // Shown objects are woken at once; hidden ones lose their coroutines.
        if (value) Engine.AwakeActive();
        else Engine.StopDeadCoroutines();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        // A RectTransform takes the place of the Transform.
        if (component is Transform t) transform = t;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.CompareTag(tag)).ToArray();

    // Host side: a word is turned into the parameter's type.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
    }

    internal IEnumerable<GameObject> Subtree() => transform.children.SelectMany(c => c.gameObject.Subtree()).Prepend(this);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    internal override bool Dead => destroyed || gameObject.destroyed;

    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

    public T[] GetComponentsInChildren<T>() =>
        gameObject.Subtree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

    public T GetComponentInParent<T>()
    {
        for (Transform t = transform; t; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null) return found;
        }
        return default;
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new Coroutine { owner = this, routine = routine };
        Engine.coroutines.Add(coroutine);
        // Runs to its first yield at once.
        coroutine.Step();
        return coroutine;
    }

    public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
}

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 position;
    public Transform parent { get; private set; }

    public void SetParent(Transform newParent)
    {
        parent = newParent;
        // The old parent keeps this child in its list here, unlike Unity, which removes it on
        // reparenting.
        newParent.children.Add(this);
    }
}

public class RectTransform : Transform
{
}

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public class Camera : Behaviour
{
    public float orthographicSize = 5;

    public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
}

public class AudioClip : Object
{
    public AudioClip(string name) => this.name = name;
}

public class AudioSource : Behaviour
{
    public float pitch = 1;
    public AudioClip clip;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}

public class Animator : Behaviour
{
    // Host side.
    public string lastTrigger;

    public void SetTrigger(string name) => lastTrigger = name;
}

public class Collider2D : Behaviour
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
}

public class SpriteRenderer : Behaviour
{
}
