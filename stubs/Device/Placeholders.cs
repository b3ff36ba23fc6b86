// Stand-in names for plug-ins that src only imports or names (Facebook, CandyCoded haptics, Play Games' Java wrappers).
namespace Facebook.Unity
{
    internal class Placeholder { }
}

namespace CandyCoded.HapticFeedback
{
    internal class Placeholder { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
