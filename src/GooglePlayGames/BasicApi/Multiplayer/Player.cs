/*
 * Multiplayer player profile built from a display name, ID and avatar URL.
 */
namespace GooglePlayGames.BasicApi.Multiplayer {
    public class Player : PlayGamesUserProfile {
        internal Player(string displayName, string playerId, string avatarUrl) : base(displayName, playerId, avatarUrl) { }
    }
}
