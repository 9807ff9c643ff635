// Stand-in for Google Play services (Com.Google.Android.Gms), not on these machines: empty types,
// named by the interfaces under src/Com only.
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Status
	{
	}

	public interface PendingResult<R>
	{
	}

	public interface GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResultObject
	{
	}
}
