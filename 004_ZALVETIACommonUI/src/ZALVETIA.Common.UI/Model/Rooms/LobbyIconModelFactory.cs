/*
 * Builds and caches the view models behind lobby game icons: plain slot models, big icons, MCA
 * icons, and the inline jackpot and progress rooms that pair two big icons. Slot models live in
 * three dictionaries keyed by slot id (regular, big and MCA). Repeated requests for the same id
 * therefore return the same instance, and the big icons and rooms built here wrap those cached
 * instances. Last-played and recommended models are held separately, and the three room models are
 * remembered in fields that the GetCached... getters expose. ResetCache deinitializes the cached
 * slot models and the room machines, then empties all caches, so the next request builds fresh
 * models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Rooms.OverlayControllers;
using ZALVETIA.Common.UI.UserInterface.Jackpot;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items;
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;
using ZALVETIA.Common.UI.UserInterface.Progress;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems;
using ZALVETIA.Common.UserInterface.Lobby.Items.GeneralBigButtonItem;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;
using XLog;

namespace ZALVETIA.Common.UI.Model.Rooms {
    public class LobbyIconModelFactory {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LobbyIconModelFactory));

        private readonly IUiControlFactory _uiFactory;
        private readonly IRemoteAssetsCommander _remoteAssetsCommander;
        private readonly Func<BigIconOverlayController> _bigIconOverlayControllerFactory;
        private readonly Func<Xmas4OverlayController> _xmas4OverlayControllerFactory;
        /// <summary>
        /// Each cache maps a slot id to its SlotModel, and the key always equals the model's
        /// MachineId because GetCachedSlotModel and GetCachedMcaIconModel set both from the same
        /// id.
        /// </summary>
        private readonly Dictionary<int, SlotModel> _regularSlotModels = new Dictionary<int, SlotModel>();
        private readonly Dictionary<int, SlotModel> _bigSlotModels = new Dictionary<int, SlotModel>();
        private readonly Dictionary<int, SlotModel> _mcaSlotModels = new Dictionary<int, SlotModel>();
        /// <summary>
        /// These start as plain SlotModel instances. GetIconModelWithSpecialSlotModels replaces
        /// them, and ResetCache replaces them with NullSlotModel, so the getters below never return
        /// null.
        /// </summary>
        private SlotModel _lastPlayedSlotModel = new SlotModel();
        private SlotModel _recommendedSlotModel = new SlotModel();
        /// <summary>
        /// Remembered room models: each is null until its Get...RoomModel method is called, and
        /// null again after ResetCache.
        /// </summary>
        private InlineJackpotRoomModel? _allMineModel;
        private InlineJackpotRoomModel? _xmas3Model;
        private InlineProgressRoomModel? _xmas4Model;

        public LobbyIconModelFactory(IUiControlFactory uiFactory,
            IRemoteAssetsCommander remoteAssetsCommander,
            Func<BigIconOverlayController> bigIconOverlayControllerFactory,
            Func<Xmas4OverlayController> xmas4OverlayControllerFactory) {
            _uiFactory = uiFactory;
            _remoteAssetsCommander = remoteAssetsCommander;
            _bigIconOverlayControllerFactory = bigIconOverlayControllerFactory;
            _xmas4OverlayControllerFactory = xmas4OverlayControllerFactory;
        }

        public IEnumerable<SlotModel> GetSlotModels(long id) {
            // Gathers every cached model with this id across the three caches, so an id present in
            // both the regular and big caches yields two models. The int keys are widened to long
            // for the comparison, and an id found in no cache yields an empty sequence.
            return _regularSlotModels.ToArray().Union(_bigSlotModels).Union(_mcaSlotModels).Where(x => x.Key == id).Select(x => x.Value);
        }

        public SlotModel GetBigSlotModel(long id) {
            // Looks up by MachineId and returns null when no big model for this id has been built
            // yet.
            return _bigSlotModels.Values.FirstOrDefault(x => x.MachineId == id);
        }

        public SlotModel GetRegularSlotModel(int id) {
            return _regularSlotModels.Values.FirstOrDefault(x => x.MachineId == id);
        }

        public GameIconModel GetIconModel(int slot1Id, int slot2Id, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            return new GameIconModel(GetCachedSlotModel(slot1Id, openSlot, gameLongTap, _regularSlotModels),
                GetCachedSlotModel(slot2Id, openSlot, gameLongTap, _regularSlotModels));
        }

        /// <summary>
        /// Looks up or creates both regular models, then stores the Clone() results of them as the
        /// last-played and recommended models. It returns those clones rather than the cached
        /// regular instances.
        /// </summary>
        public GameIconModel GetIconModelWithSpecialSlotModels(int slot1Id, int slot2Id, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            SlotModel regularModel1 = GetCachedSlotModel(slot1Id, openSlot, gameLongTap, _regularSlotModels);
            SlotModel regularModel2 = GetCachedSlotModel(slot2Id, openSlot, gameLongTap, _regularSlotModels);
            _lastPlayedSlotModel = (SlotModel)regularModel1.Clone();
            _recommendedSlotModel = (SlotModel)regularModel2.Clone();
            return new GameIconModel(_lastPlayedSlotModel, _recommendedSlotModel);
        }

        public SlotModel GetLastPlayedModel() {
            return _lastPlayedSlotModel;
        }

        public SlotModel GetRecommendedModel() {
            return _recommendedSlotModel;
        }

        public BigIconModel GetBigIconModel(int slotId, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            // Each call builds a new BigIconModel with its own overlay controller from the factory
            // delegate. The SlotModel inside comes from the big cache, so it is shared by every
            // big icon, face-lift group and room built for that id.
            return new BigIconModel(GetCachedSlotModel(slotId, openSlot, gameLongTap, _bigSlotModels), _bigIconOverlayControllerFactory());
        }

        public BigIconModel GetMcaIconModel(int slotId) {
            return new BigIconModel(GetCachedMcaIconModel(slotId), _bigIconOverlayControllerFactory());
        }

        /// <summary>
        /// MCA models carry no click callbacks, only the id and the IsMca flag, and they are cached
        /// apart from regular and big models.
        /// </summary>
        private SlotModel GetCachedMcaIconModel(int slotId) {
            if (!_mcaSlotModels.ContainsKey(slotId)) {
                _mcaSlotModels[slotId] = new SlotModel { MachineId = slotId, IsMca = true };
            }

            return _mcaSlotModels[slotId];
        }

        /// <summary>
        /// Shares the big cache with GetBigIconModel but attaches an Xmas4 overlay controller
        /// instead of the big-icon one.
        /// </summary>
        private BigIconModel GetXmas4BigIconModel(int slotId, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            return new BigIconModel(GetCachedSlotModel(slotId, openSlot, gameLongTap, _bigSlotModels), _xmas4OverlayControllerFactory());
        }

        public SlotModel GetSlotModel(int slotId, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            return GetCachedSlotModel(slotId, openSlot, gameLongTap, _regularSlotModels);
        }

        public GoldenRoomButtonModel GetGoldenRoomModel(Action<LobbyGoldenRoomButtonUiControl> goToGoldenRoom, bool goldenRoomEnabled) {
            return new GoldenRoomButtonModel { OnClick = goToGoldenRoom, GoldenRoomEnabled = goldenRoomEnabled };
        }

        public FaceLiftInlineGroupModel GetGroupButtonModel(int groupId) {
            return new FaceLiftInlineGroupModel(groupId);
        }

        public FaceLiftGroupModel GetFaceLiftGroupModel(int slotId, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            return new FaceLiftGroupModel(GetCachedSlotModel(slotId, openSlot, gameLongTap, _bigSlotModels), _bigIconOverlayControllerFactory());
        }

        public InlineJackpotRoomModel? GetCachedAllMineRoomModel() {
            return _allMineModel;
        }

        public InlineJackpotRoomModel? GetCachedXmas3RoomModel() {
            return _xmas3Model;
        }

        public InlineProgressRoomModel? GetCachedXmas4RoomModel() {
            return _xmas4Model;
        }

        public LobbyItemModel GetAllMineRoomModel(int slot1Id, int slot2Id, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            // Once built, the AllMine room is returned as is, so later slot ids and callbacks are
            // ignored until ResetCache.
            if (_allMineModel != null) {
                return _allMineModel;
            }

            // The counter is created lazily: each invocation checks whether the shared counter
            // assets are downloaded at that moment and yields null if they are not. The room can
            // therefore be built before the download finishes.
            Func<IJackpotLobbyCounterControl?> counter =
                () => _remoteAssetsCommander.IsDownloaded(RemoteAssetsType.SharedCounter) ? _uiFactory.CreateAndInitialize<AllMineSharedJackpotCounterControl>() : null;

            return _allMineModel = new InlineJackpotRoomModel(GetBigIconModel(slot1Id, openSlot, gameLongTap), GetBigIconModel(slot2Id, openSlot, gameLongTap), counter);
        }

        public LobbyItemModel GetXmas3RoomModel(int slot1Id, int slot2Id, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            Func<IJackpotLobbyCounterControl?> counter =
                () => _remoteAssetsCommander.IsDownloaded(RemoteAssetsType.SharedCounter) ? _uiFactory.CreateAndInitialize<Xmas3SharedJackpotCounterControl>() : null;

            // Unlike the AllMine room, this builds a new room on every call and overwrites the
            // remembered one, though its slot models still come from the big cache.
            return _xmas3Model = new InlineJackpotRoomModel(GetBigIconModel(slot1Id, openSlot, gameLongTap), GetBigIconModel(slot2Id, openSlot, gameLongTap), counter);
        }

        public LobbyItemModel GetXmas4RoomModel(int slot1Id, int slot2Id, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap) {
            Func<IProgressLobbyCounterControl?> counter =
                () => _remoteAssetsCommander.IsDownloaded(RemoteAssetsType.SharedProgress) ? _uiFactory.CreateAndInitialize<Xmas4SharedProgressCounterControl>() : null;

            return _xmas4Model = new InlineProgressRoomModel(GetXmas4BigIconModel(slot1Id, openSlot, gameLongTap), GetXmas4BigIconModel(slot2Id, openSlot, gameLongTap), counter);
        }

        /// <summary>
        /// The model is created only on the first request for an id, so the callbacks of that first
        /// request stay in place for every later caller of the same cache. For example, a second
        /// GetSlotModel(5, ...) with different callbacks returns the model holding the first pair.
        /// </summary>
        private SlotModel GetCachedSlotModel(int slotId, Action<ILobbyIconUiControl, int, GameIconLocation> openSlot, Action<int, GameIconLocation> gameLongTap,
            Dictionary<int, SlotModel> cache) {
            if (!cache.ContainsKey(slotId)) {
                cache[slotId] = new SlotModel { MachineId = slotId, ClickAction = openSlot, LongClickAction = gameLongTap };
            }

            return cache[slotId];
        }

        private Task<FeatureLobbyButtonWithImageItem> GetInlineGameButton(long id) {
            return _uiFactory.CreateAndInitializeAsync<FeatureLobbyButtonWithImageItem>();
        }

        public void ResetCache() {
            // Deinitialization runs before the caches are cleared, because afterwards the models
            // could no longer be reached from here.
            DeinitializeModels(_regularSlotModels.Values);
            DeinitializeModels(_bigSlotModels.Values);
            DeinitializeModels(_mcaSlotModels.Values);
            // The room models' slot machines are passed too. Rooms that were never built
            // contribute null entries, which DeinitializeModels skips.
            DeinitializeModels(new[] {_xmas3Model?.Slot1.Machine, _xmas3Model?.Slot2.Machine, _xmas4Model?.Slot1.Machine, _xmas4Model?.Slot2.Machine, _allMineModel?.Slot1.Machine, _allMineModel?.Slot2.Machine});

            _regularSlotModels.Clear();
            _bigSlotModels.Clear();
            _mcaSlotModels.Clear();
            // These are reset to NullSlotModel instances rather than null, so GetLastPlayedModel
            // and GetRecommendedModel keep returning an object.
            _lastPlayedSlotModel = new NullSlotModel();
            _recommendedSlotModel = new NullSlotModel();
            _xmas3Model = null;
            _allMineModel = null;
            _xmas4Model = null;
        }

        private void DeinitializeModels(IEnumerable<SlotModel?> models) {
            foreach (var model in models) {
                model?.Deinitialize();
            }
        }
    }
}
