/*
 * Wraps LobbyIconModelFactory so that callers pass only slot or group ids. The open-slot, long-tap
 * and golden-room callbacks and the feature checker are fixed at construction and forwarded on
 * each call. All models and caching come from the wrapped factory, so ResetCache here clears that
 * factory's shared state.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems;
using Slots.Common.FeatureChecker;

namespace ZALVETIA.Common.UI.Model.Rooms {
    public class LobbyIconModelFactoryDecorator {
        private readonly LobbyIconModelFactory _lobbyIconModelFactory;
        private readonly Action<LobbyGoldenRoomButtonUiControl> _goToGoldenRoom;
        private readonly IFeaturesChecker _featuresChecker;

        /// <summary>
        /// These public delegates are the ones handed to the factory for the slot, icon and room
        /// models requested through this wrapper.
        /// </summary>
        public readonly Action<ILobbyIconUiControl, int, GameIconLocation> _openSlot;
        public readonly Action<int, GameIconLocation> _gameLongTap;

        public LobbyIconModelFactoryDecorator(LobbyIconModelFactory lobbyIconModelFactory, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot,
            Action<int, GameIconLocation> gameLongTap, Action<LobbyGoldenRoomButtonUiControl> goToGoldenRoom, IFeaturesChecker featuresChecker) {
            _lobbyIconModelFactory = lobbyIconModelFactory;
            _openSlot = openSlot;
            _gameLongTap = gameLongTap;
            _goToGoldenRoom = goToGoldenRoom;
            _featuresChecker = featuresChecker;
        }

        public GameIconModel GetIconModel(int slot1Id, int slot2Id) {
            return _lobbyIconModelFactory.GetIconModel(slot1Id, slot2Id, _openSlot, _gameLongTap);
        }

        public GameIconModel GetSpecialSlotModels(int slot1Id, int slot2Id) {
            return _lobbyIconModelFactory.GetIconModelWithSpecialSlotModels(slot1Id, slot2Id, _openSlot, _gameLongTap);
        }

        public BigIconModel GetBigIconModel(int slotId) {
            return _lobbyIconModelFactory.GetBigIconModel(slotId, _openSlot, _gameLongTap);
        }

        /// <summary>
        /// Only marks a big model that already exists in the factory's big cache. If
        /// GetBigIconModel has not yet been called for this id, GetBigSlotModel returns null and
        /// nothing happens.
        /// </summary>
        public void SetJackpotOverlay(int slotId) {
            _lobbyIconModelFactory.GetBigSlotModel(slotId)?.AddDynamicOverlay(IconOverlay.Jackpot);
        }

        public GoldenRoomButtonModel GetGoldenRoomModel() {
            // The enabled flag is read from the feature checker on each call, so a change to the
            // LobbyRearrangement feature shows up in the next model built.
            return _lobbyIconModelFactory.GetGoldenRoomModel(_goToGoldenRoom, _featuresChecker.IsEnabled(FeatureType.LobbyRearrangement));
        }

        public FaceLiftInlineGroupModel GetGroupButtonModel(int groupId) {
            return _lobbyIconModelFactory.GetGroupButtonModel(groupId);
        }

        /// <summary>
        /// Repeated calls return the first AllMine room built, while the Xmas3 and Xmas4 calls
        /// below build a new room each time.
        /// </summary>
        public LobbyItemModel GetAllMineRoomModel(int slot1Id, int slot2Id) {
            return _lobbyIconModelFactory.GetAllMineRoomModel(slot1Id, slot2Id, _openSlot, _gameLongTap);
        }

        public LobbyItemModel GetXmas3RoomModel(int slot1Id, int slot2Id) {
            return _lobbyIconModelFactory.GetXmas3RoomModel(slot1Id, slot2Id, _openSlot, _gameLongTap);
        }

        public LobbyItemModel GetXmas4RoomModel(int slot1Id, int slot2Id) {
            return _lobbyIconModelFactory.GetXmas4RoomModel(slot1Id, slot2Id, _openSlot, _gameLongTap);
        }

        public void ResetCache() {
            _lobbyIconModelFactory.ResetCache();
        }
    }
}
