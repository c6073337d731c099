// Stand-in for the mobile native plugin's game services (UM_GameServiceManager over Game Center and
// Google Play Games): no service, only the calls that NativeAPI makes. A local player signs in, and
// scores and achievement progress are kept in memory; the screens are printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UM_ConnectionState { DISCONNECTED, CONNECTED }

public enum UM_TimeSpan { ALL_TIME }

public enum UM_CollectionType { GLOBAL }

public class UM_PlayerTemplate
{
    public string PlayerId { get; internal set; }
    public string Name { get; internal set; }
    public Texture2D SmallPhoto { get; internal set; }
    public Texture2D BigPhoto { get; internal set; }
}

public class UM_Score
{
    public long LongScore { get; internal set; }
    public int Rank { get; internal set; }
}

public class UM_Leaderboard
{
    public string id { get; internal set; }

    public UM_Score GetCurrentPlayerScore(UM_TimeSpan timeSpan, UM_CollectionType collection)
    {
        return UM_GameServiceManager.Instance.GetCurrentPlayerScore(id, timeSpan, collection);
    }
}

public class UM_Error
{
    public int Code { get; internal set; }
    public string Description { get; internal set; }
}

public class UM_LeaderboardResult
{
    public UM_Leaderboard Leaderboard { get; internal set; }
    public bool IsSucceeded { get; internal set; }
    public UM_Error Error { get; internal set; }
}

public class GK_Leaderboard
{
    public string Id;
}

public class GK_LeaderboardResult
{
    public GK_Leaderboard Leaderboard;
}

public class GP_Leaderboard
{
    public string Id;
}

public class GP_LeaderboardResult
{
    public GP_Leaderboard Leaderboard;
}

public class UM_GameServiceManager
{
    public static Action OnPlayerConnected = delegate { };
    public static Action OnPlayerDisconnected = delegate { };
    public static Action<UM_LeaderboardResult> ActionScoreSubmitted = delegate { };

    public static UM_GameServiceManager Instance { get; } = new UM_GameServiceManager();

    readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();
    readonly Dictionary<string, float> achievementProgress = new Dictionary<string, float>();

    public UM_ConnectionState ConnectionSate { get; private set; }
    public UM_PlayerTemplate Player { get; private set; }

    /// <summary>
    /// How many of the next submitted scores are lost on the way, so that the service reports the
    /// player's score short; only a test sets it.
    /// </summary>
    public int SubmissionsToLose { get; set; }

    public void Connect()
    {
        Player = new UM_PlayerTemplate
        {
            PlayerId = "local-" + SystemInfo.deviceUniqueIdentifier,
            Name = "Local Player",
            SmallPhoto = new Texture2D(48, 48, TextureFormat.RGB24, false),
            BigPhoto = new Texture2D(96, 96, TextureFormat.RGB24, false)
        };
        ConnectionSate = UM_ConnectionState.CONNECTED;
        Console.WriteLine("Game service: " + Player.Name + " (" + Player.PlayerId + ") signed in");
        OnPlayerConnected();
    }

    /// <summary>
    /// Keeps the player's best score for the leaderboard.
    /// </summary>
    public void SubmitScore(string leaderboardId, long score)
    {
        UM_LeaderboardResult result = new UM_LeaderboardResult { Leaderboard = new UM_Leaderboard { id = leaderboardId } };
        if (SubmissionsToLose > 0)
        {
            SubmissionsToLose--;
            Console.WriteLine("Game service: score " + score + " for " + leaderboardId + " lost");
            result.Error = new UM_Error { Code = 408, Description = "score lost on the way" };
        }
        else
        {
            bestScores[leaderboardId] = Math.Max(score, GetCurrentPlayerScore(leaderboardId, UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL).LongScore);
            Console.WriteLine("Game service: score " + score + " submitted to " + leaderboardId);
            result.IsSucceeded = true;
        }
        ActionScoreSubmitted(result);
    }

    /// <summary>
    /// The local player is the only one, so a player with a score ranks first.
    /// </summary>
    public UM_Score GetCurrentPlayerScore(string leaderboardId, UM_TimeSpan timeSpan, UM_CollectionType collection)
    {
        long score;
        bool scored = bestScores.TryGetValue(leaderboardId, out score);
        return new UM_Score { LongScore = score, Rank = scored ? 1 : 0 };
    }

    public float GetAchievementProgress(string achievementId)
    {
        float progress;
        return achievementProgress.TryGetValue(achievementId, out progress) ? progress : 0;
    }

    /// <summary>
    /// Sets the progress to the percent given, at most 100.
    /// </summary>
    public void IncrementAchievement(string achievementId, float percent)
    {
        achievementProgress[achievementId] = Math.Min(percent, 100f);
        Console.WriteLine("Game service: achievement " + achievementId + " at " + achievementProgress[achievementId] + "%");
    }

    public void ResetAchievements()
    {
        achievementProgress.Clear();
        Console.WriteLine("Game service: achievements reset");
    }

    public void ShowLeaderBoardsUI()
    {
        Console.WriteLine("Game service: leaderboards screen");
        foreach (KeyValuePair<string, long> entry in bestScores)
        {
            Console.WriteLine("  " + entry.Key + ": " + entry.Value);
        }
    }

    public void ShowAchievementsUI()
    {
        Console.WriteLine("Game service: achievements screen");
        foreach (KeyValuePair<string, float> entry in achievementProgress)
        {
            Console.WriteLine("  " + entry.Key + ": " + entry.Value + "%");
        }
    }
}
