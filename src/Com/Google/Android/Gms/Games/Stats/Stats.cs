namespace Com.Google.Android.Gms.Games.Stats {

/// <summary>
/// <para>An interface for accessing stats based data. Use Games.getStats() to get an instance of this interface </para>
/// </summary>
/// <java-name>
/// com/google/android/gms/games/stats/Stats
/// </java-name>
public partial interface Stats {
/// <summary>
/// <para>Retrieves the Player Stats for the currently signed in player. Requires an authenciated GoogleApiClient. </para>
/// </summary>
/// <returns>
/// <para>A pending result that will return the requested stats in the result callback.</para>
/// </returns>
/// <java-name>
/// loadPlayerStats
/// </java-name>
Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg0, bool arg1) /* MethodBuilder.GetEndIndex */;
}

/* Generating proxy for Com.Google.Android.Gms.Games.Stats.Stats$LoadPlayerStatsResult */
/// <summary>
/// <para>The raw result of a getStats call. Do not hold onto this result as it will contain a buffer which needs closed. </para>
/// </summary>
/// <java-name>
/// com/google/android/gms/games/stats/Stats$LoadPlayerStatsResult
/// </java-name>
public partial interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
/// <summary>
/// <para>Returns the current player stats </para>
/// </summary>
/// <returns>
/// <para>the player stats or null</para>
/// </returns>
/// <java-name>
/// getPlayerStats
/// </java-name>
Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats() /* MethodBuilder.GetEndIndex */;
}
}
