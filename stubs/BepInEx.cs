// Stand-in for BepInEx's plugin attribute and base class.
using System.Reflection;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx;

public class BepInPlugin : Attribute
{
    public readonly string Name;

    /// <summary>
    /// GUID and Version are dropped here; BepInEx's attribute keeps both.
    /// </summary>
    public BepInPlugin(string GUID, string Name, string Version)
    {
        this.Name = Name;
    }
}

public class BaseUnityPlugin : MonoBehaviour
{
    protected readonly ManualLogSource Logger;

    protected BaseUnityPlugin()
    {
        Logger = new ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }
}
