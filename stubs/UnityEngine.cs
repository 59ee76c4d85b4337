// Stand-in for Unity's UnityEngine.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Only a null check; Unity also treats destroyed objects as false.
    /// </summary>
    public static implicit operator bool(Object o)
    {
        return o != null;
    }
}

public class ScriptableObject : Object
{
}

public class Texture : Object
{
}

public class Component : Object
{
    public GameObject gameObject;
}

public class MonoBehaviour : Component
{
}

public class GameObject : Object
{
    readonly List<Component> components = new();

    public T GetComponent<T>() where T : Component
    {
        return components.Find(c => c is T) as T;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }
}

public static class Resources
{
    public static T Load<T>(string path) where T : Object, new()
    {
        // Checks for a PNG file on disk, unlike Unity's built-in asset lookup.
        return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
    }
}
