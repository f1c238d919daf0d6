// Stand-in for the Steam client API and its SteamManager helper (not to be had here). It keeps
// the achievements in memory; it is no store or sign-in service.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init() => true;
    }

    public static class SteamUserStats
    {
        internal static Dictionary<string, bool> achievements = new Dictionary<string, bool>();
        internal static HashSet<string> stored = new HashSet<string>();

        public static bool SetAchievement(string pchName)
        {
            achievements[pchName] = true;
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = stored.Contains(pchName);
            return true;
        }

        /// <summary>Uploads the achievements set so far; GetAchievement reports them from then on.</summary>
        public static bool StoreStats()
        {
            foreach (var a in achievements) if (a.Value) stored.Add(a.Key);
            return true;
        }
    }
}

/// <summary>Starts the Steam API when its object wakes and reports whether it is running.</summary>
public class SteamManager : MonoBehaviour
{
    static SteamManager instance;
    bool initialized;

    public static bool Initialized => instance != null && instance.initialized;

    void Awake()
    {
        instance = this;
        initialized = Steamworks.SteamAPI.Init();
    }
}
