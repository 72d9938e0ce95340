/*
 * Treats any status value ordered at or above Success as success.
 */
namespace GooglePlayGames.BasicApi
{
	public class CommonTypesUtil
	{
		public static bool StatusIsSuccess (ResponseStatus status) { return status >= ResponseStatus.Success; }
	}
}
