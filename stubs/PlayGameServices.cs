// Stand-in for Prime31's Google Play Games plug-in. There is no sign-in service here: authenticate signs in a local
// player, and achievements and saved games are kept in memory and logged. A test raises the sign-in events as the service.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GPGManager
    {
        public static Action<string> authenticationSucceededEvent;
        public static Action<string> authenticationFailedEvent;
    }

    public class PlayGameServices
    {
        public static HashSet<string> unlockedAchievements = new HashSet<string>();
        public static Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

        public static void authenticate()
        {
            Debug.Log("PlayGameServices: signed in as local player");
            // This succeeds at once every time, while the plug-in answers later and can fail.
            GPGManager.authenticationSucceededEvent?.Invoke("localPlayer");
        }

        public static void unlockAchievement(string achievementId)
        {
            unlockedAchievements.Add(achievementId);
            Debug.Log("PlayGameServices: achievement unlocked " + achievementId);
        }

        public static void saveSnapshot(string snapshotName, byte[] data)
        {
            snapshots[snapshotName] = data;
            Debug.Log("PlayGameServices: saved game " + snapshotName + ", " + data.Length + " bytes");
        }

        public static void showSnapshotList()
        {
            Debug.Log("PlayGameServices: saved games: " + string.Join(", ", snapshots.Keys));
        }
    }
}
