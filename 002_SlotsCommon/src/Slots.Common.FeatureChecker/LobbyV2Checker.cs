using System;

namespace Slots.Common.FeatureChecker
{
    /// <summary>
    /// Which lobby the user gets: known once the lobby version is set (from the feature checker's answer);
    /// the new lobby is on when that version is the second one.
    /// </summary>
    public class LobbyV2Checker : ILobbyV2Checker
    {
        public const string LobbyV2Version = "v2";

        private string _lobbyVersion;

        public event Action LobbyV2Initialized;

        public bool IsInitialized { get; private set; }

        public bool IsEnabled => string.Equals(_lobbyVersion, LobbyV2Version, StringComparison.OrdinalIgnoreCase);

        public string LobbyVersion
        {
            get => _lobbyVersion;
            set
            {
                _lobbyVersion = value;

                if (IsInitialized)
                    return;

                IsInitialized = true;
                LobbyV2Initialized?.Invoke();
            }
        }
    }
}
