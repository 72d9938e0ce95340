/*
 * Multiplayer player profile built only inside its assembly, passing all fields to
 * PlayGamesUserProfile.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Player : PlayGamesUserProfile
	{
		internal Player(string displayName, string playerId, string avatarUrl)
			 : base (displayName, playerId, avatarUrl) { }
	}
}
