// Stand-in for the Play Games plugin and the Play services bindings: empty declarations of the
// types that the plugin files in src/ name and nothing else defines.
namespace GooglePlayGames
{
    public class TokenClient
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
    }

    public enum ResponseStatus
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public struct EndpointDetails
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch
    {
    }

    public class Invitation
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
