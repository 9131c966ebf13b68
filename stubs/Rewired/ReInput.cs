// Stand-in for Rewired's ReInput (a device's input, not served by any registry): one player, which
// GetPlayer(0) and GetPlayer("Player1") both give.
namespace Rewired
{
    public static class ReInput
    {
        public static PlayerHelper players { get; private set; } = new PlayerHelper();

        internal static void Reset()
        {
            players = new PlayerHelper();
        }

        public class PlayerHelper
        {
            readonly Player _player = new Player();

            public Player GetPlayer(int _playerId)
            {
                return _playerId == 0 ? _player : null;
            }

            public Player GetPlayer(string _playerName)
            {
                return _playerName == "Player1" ? _player : null;
            }
        }
    }
}
