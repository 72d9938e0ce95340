namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Provides methods for retrieving the result of an asynchronous call to an API method.
	/// </summary>
	public interface Result
	{
		/// <summary>
		/// Gets the Status of this result object.
		/// </summary>
		Status getStatus();
	}
}
