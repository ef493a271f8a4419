/*
 * Queries and updates the lobby game catalogue: lookups by sub-type id, featured, tall-icon and
 * elite machines, lock, availability and update checks, room and golden-room levels, and auto-open
 * permission after download. SetGamesInfo loads from either a GameType or a GetGamesInfoResponse
 * and returns a bool.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.LobbyService.Games;

namespace ZALVETIA.Common.UI.Model.Slot
{
    [Obsolete("This class will be replaced by ISlotsManagerV2 after LobbyCustomization goes live!")]
    public interface ISlotsManager
    {
        List<GameSubType> Games { get; }
        GameSubType GetFeaturedMachine();
        GameSubType GetMachineWithTallIcon();
        GameSubType GetGameInfo(int gameSubTypeId);
        GameSubType GetEliteMachine();
        string GetSlotName(int gameSubTypeId);
        int GetGoldenRoomLevel();
        bool IsAvailable(GameSubType gameInfo);
        bool IsGameSupported(int gameSubTypeId);
        int GetRoomIdForGame(int subGameId);
        /// <summary>
        /// IsLocked has two overloads, one taking a GameSubType and one taking a sub-type id.
        /// </summary>
        bool IsLocked(GameSubType gameInfo);
        bool IsLocked(int gameSubTypeId);
        bool NeedApplicationUpdate(GameSubType gameInfo);
        GameType RootGame { get; }
        bool SetGamesInfo(GameType gamesInfo);
        bool SetGamesInfo(GetGamesInfoResponse getGamesInfoResponse);
        /// <summary>
        /// Counterpart of IsAllowedToAutoOpenAfterDownload, keyed by the same sub-type id.
        /// </summary>
        void AllowToAutoOpenAfterDownload(int gameSubTypeId);
        bool IsAllowedToAutoOpenAfterDownload(int gameSubTypeId);

    }
}
