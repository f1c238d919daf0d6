/*
 * Unlocks achievements through the Steamworks API. Each of the eight AchN methods marks one
 * achievement by its API name and calls StoreStats, but only when SteamManager reports the Steam
 * API as initialized; otherwise it returns without doing anything. UnlockLevel calls Ach3 and Ach4
 * through the instance on the GameManager object.
 */
using UnityEngine;
using Steamworks;

public class SteamAchievements : MonoBehaviour
{
    public void Ach1()
    {
        if (SteamManager.Initialized)
        {
            // SetAchievement only changes the local state; StoreStats then sends the change to the
            // Steam servers.
            SteamUserStats.SetAchievement("ACH_WIN_THE_GAME"); // Set "API Name" from "Edit Achievements" page
            SteamUserStats.StoreStats();
        }
        else
        {
            // Without an initialized Steam API the call is skipped, so non-Steam runs can call
            // these methods without effect.
            return;
        }
    }

    public void Ach2()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("ACH_SHELLEBRATION");
            SteamUserStats.StoreStats();
        }
        else
        {
            return;
        }
    }

    public void Ach3()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("ACH_FROM_THE_BEGINNING");
            SteamUserStats.StoreStats();
        }
        else
        {
            return;
        }
    }

    public void Ach4()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("ACH_MORE_GOLF");
            SteamUserStats.StoreStats();
        }
        else
        {
            return;
        }
    }

    public void Ach5()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("ACH_JUNGLE");
            SteamUserStats.StoreStats();
        }
        else
        {
            return;
        }
    }

    public void Ach6()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("ACH_WONDERS");
            SteamUserStats.StoreStats();
        }
        else
        {
            return;
        }
    }

    public void Ach7()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("ACH_30MIN");
            SteamUserStats.StoreStats();
        }
        else
        {
            return;
        }
    }

    public void Ach8()
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement("ACH_TMNP");
            SteamUserStats.StoreStats();
        }
        else
        {
            return;
        }
    }

}
