/*
 * Declares the contract for API results: each result exposes its Status.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		//Interface methods
		
		Status getStatus();
	}
}
