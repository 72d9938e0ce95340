namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// A callback interface for the response provided by asynchronous calls to API methods.
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		/// <summary>
		/// Called when the result is delivered.
		/// </summary>
		/// <param name="result">The result returned from an asynchronous call.</param>
		void onResult(R result);
	}
}
