/*
 * Exposes lobby V2 readiness and enablement flags, a settable lobby version string, and an event
 * raised once lobby V2 is initialized.
 */
using System;

namespace Slots.Common.FeatureChecker {
    public interface ILobbyV2Checker {
        bool IsInitialized { get; }
        bool IsEnabled { get; }
        string LobbyVersion { get; set; }
        event Action LobbyV2Initialized;
    }
}
