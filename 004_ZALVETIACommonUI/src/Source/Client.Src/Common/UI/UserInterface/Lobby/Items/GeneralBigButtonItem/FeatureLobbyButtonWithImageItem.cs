/*
 * Turns a tall lobby game icon from a scene template into a live tile that shows a BigIconModel's
 * machine: its picture, state overlays, download progress, jackpot value and click actions.
 * InitializeComponents looks up the template's child nodes by id, and OnInitialize depends on
 * those fields to map each IconOverlay type to the node that holds it. SetData clears the tile,
 * moves the event subscriptions from the old machine to the new one, and asks the model's overlay
 * controller to add the machine's dynamic overlays. The overlay-controller calls share one
 * CancellationTokenSource, which is cancelled by a new SetData, by Dispose or by the machine's
 * Deinitialized event.
 */
using ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels;
using ZALVETIA.Common.UI.UserInterface.Lobby.Services;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using XLog;
using ButtonNode = Monosyne.Scene.V3.Widgets.ButtonNode;

#pragma warning disable 108, 114

namespace ZALVETIA.Common.UserInterface.Lobby.Items.GeneralBigButtonItem
{
    [SceneResource("Lobby/GeneralBigIcon/iconTallTemplate.object", AsyncStates.Preloaded)]
    [NotUniquePerMoment(17)]
    public class FeatureLobbyButtonWithImageItem : UiControl, IOverlayHolder, IDynamicIcon
    {
        /// <summary>
        /// Event names sent to the state machines of child nodes; Default and Inline are each used
        /// by more than one node.
        /// </summary>
        public new static class States
        {
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
            public const string DefaultStates = "defaultStates";
            public const string Comingsoon = "comingsoon";
            public const string Default = "default";
            public const string Icon = "icon";
            public const string Inline = "inline";
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureLobbyButtonWithImageItem));

        private const string ProgressBarId = "progress";

        public ContainerNode Node => this;
        public ButtonNode Button => _iconTallButton;
        public ContainerNode BackgroundHolder => _loadingGameHolder;
        public AbstractNode Container => _sceneObject;
        /// <summary>
        /// Always true for this item, whatever the model says.
        /// </summary>
        public bool IsFeatured => true;

        /// <summary>
        /// Replaced on every SetData; the async overlay calls read this field when they start, so
        /// they stop when the next SetData cancels it.
        /// </summary>
        private CancellationTokenSource _initializationToken;
        private BigIconModel _model;

        /// <summary>
        /// Filled in OnInitialize; AddOverlay, RemoveOverlay and the progress and jackpot handlers
        /// index it directly, so an overlay type that has no entry throws KeyNotFoundException.
        /// </summary>
        private Dictionary<IconOverlay, ContainerNode> _overlayPlaceholders = new Dictionary<IconOverlay, ContainerNode>();

        private readonly CurrentRoomObservationService _currentRoomObservationService;

        protected ControlNode _iconTall;
        protected ButtonNode _iconTallButton;
        protected ControlNode _challengePlaceholder;
        protected ControlNode _jackpotMissionPlaceholder;
        protected ControlNode _maintenancePlaceholder;
        protected ControlNode _lockTitlePlaceholder;
        protected ControlNode _lockSmallPlaceholder;
        protected ControlNode _openToAllPlaceholder;
        protected ControlNode _downloadIconPlaceholder;
        protected ControlNode _slotInProressPlaceholder;
        protected ControlNode _slotInProressTallPlaceholder;
        protected ControlNode _payToUnlockPlaceholder;
        protected ControlNode _newPlaceholder;
        protected ControlNode _comingsoonPlaceholder;
        protected ControlNode _comingsoonBottomPlaceholder;
        protected ControlNode _premiumPlaceholder;
        protected ControlNode _jackpotPlaceholder;
        protected ControlNode _puzzlePlaceholder;
        protected ControlNode _customStampPlaceholder;
        protected ControlNode _featuredPlaceholder;
        protected ControlNode _elitePlaceholder;
        protected ControlNode _tornemexShowState;
        protected ControlNode _craftHolderState;
        protected ControlNode _superWinPlaceholder;
        protected ControlNode _reelTravelersIndicatorHolder;
        protected ControlNode _comingSoonStates;
        protected ContainerNode _lantavexShowHolder;
        protected ContainerNode _craftHolder;
        protected ControlNode _iconStates;
        protected ContainerNode _loadingGameHolder;

        public FeatureLobbyButtonWithImageItem(ContainerNode root, CurrentRoomObservationService currentRoomObservationService) : base(root)
        {
            _currentRoomObservationService = currentRoomObservationService;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Sizes the scene object to the icon-states area, placed at the origin.
            _sceneObject.BoundingRect = new Rectangle(_iconStates.BoundingRect.Size());

            _iconTallButton.Clicked += OnIconClick;
            _iconTallButton.TouchEvent += OnTouchEvent;

            _overlayPlaceholders[IconOverlay.Challenge] = _challengePlaceholder;
            _overlayPlaceholders[IconOverlay.LockTitle] = _lockTitlePlaceholder;
            _overlayPlaceholders[IconOverlay.Lock] = _lockSmallPlaceholder;
            _overlayPlaceholders[IconOverlay.PayToUnlock] = _payToUnlockPlaceholder;
            _overlayPlaceholders[IconOverlay.New] = _newPlaceholder;
            _overlayPlaceholders[IconOverlay.Comingsoon] = _comingsoonPlaceholder;
            _overlayPlaceholders[IconOverlay.DownloadIcon] = _downloadIconPlaceholder;
            _overlayPlaceholders[IconOverlay.Featured] = _featuredPlaceholder;
            // Only the default; OverlayAdded replaces this entry each time a Loading overlay
            // arrives.
            _overlayPlaceholders[IconOverlay.Loading] = _slotInProressPlaceholder;
            _overlayPlaceholders[IconOverlay.Premium] = _premiumPlaceholder;
            _overlayPlaceholders[IconOverlay.Maintenance] = _maintenancePlaceholder;
            _overlayPlaceholders[IconOverlay.Jackpot] = _jackpotPlaceholder;
            _overlayPlaceholders[IconOverlay.Puzzle] = _puzzlePlaceholder;
            _overlayPlaceholders[IconOverlay.JackpotMission] = _jackpotMissionPlaceholder;
            _overlayPlaceholders[IconOverlay.EliteIcon] = _elitePlaceholder;
            // Four overlay types share one holder, so removing any one of them clears whatever the
            // others put there.
            _overlayPlaceholders[IconOverlay.Phoenix] = _lantavexShowHolder;
            _overlayPlaceholders[IconOverlay.Gryphix] = _lantavexShowHolder;
            _overlayPlaceholders[IconOverlay.Centaur] = _lantavexShowHolder;
            _overlayPlaceholders[IconOverlay.Pegasus] = _lantavexShowHolder;
            _overlayPlaceholders[IconOverlay.CustomStamp] = _customStampPlaceholder;
            _overlayPlaceholders[IconOverlay.Crafting] = _craftHolder;
            _overlayPlaceholders[IconOverlay.OpenToAll] = _openToAllPlaceholder;
            // Shares the New holder, so New and OpenToAllAndNew remove each other's content.
            _overlayPlaceholders[IconOverlay.OpenToAllAndNew] = _newPlaceholder;
            _overlayPlaceholders[IconOverlay.SuperWin] = _superWinPlaceholder;
            _overlayPlaceholders[IconOverlay.ReelTravelers] = _reelTravelersIndicatorHolder;
        }

        /// <summary>
        /// Calls to this method are compiled only when DEV_BUILD is defined; it adds a SlotId entry
        /// that ResetHolders then clears like the others.
        /// </summary>
        [Conditional("DEV_BUILD")]
        private void AddSlotIdHolder()
        {
            var holder = new ContainerNode(Game) { Id = "SlotIdContainer" };
            _iconTall.AddChild(holder);
            _overlayPlaceholders[IconOverlay.SlotId] = holder;
        }

        /// <summary>
        /// Runs the machine's click action only when model, machine and action all exist, passing
        /// null, the machine id and the Page location.
        /// </summary>
        private void OnIconClick()
        {
            if (_model == null)
            {
                Log.Warn("_model is null. Click ignored.");
                return;
            }

            if (_model.Machine == null)
            {
                Log.Warn("_model.Machine is null. Click ignored.");
                return;
            }

            if (_model.Machine.ClickAction == null)
            {
                Log.Warn($"_model.Machine.ClickAction is null for MachineId: {_model.Machine.MachineId}. Click ignored.");
                return;
            }

            _model.Machine.ClickAction(null, _model.Machine.MachineId, GameIconLocation.Page);
        }

        private void OnTouchEvent(WidgetNode node, Monosyne.Events.AbstractTouchEvent touch)
        {
            // Only long touches are handled; plain taps reach OnIconClick through Clicked instead.
            if (!(touch is Monosyne.Events.LongTouchEvent)) return;

            // The touch is cancelled before the model checks, so it is cancelled even when no
            // long-click action runs.
            node.SendEvent(new Monosyne.Events.CancelTouchEvent(touch.Touch));

            if (_model?.Machine == null)
            {
                Log.Warn("_model or _model.Machine is null. Long click ignored.");
                return;
            }

            if (_model.Machine.LongClickAction == null)
            {
                Log.Warn($"LongClickAction == null for slotId: {_model.Machine.MachineId}");
                return;
            }

            _model.Machine.LongClickAction(_model.Machine.MachineId, GameIconLocation.Page);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops any overlay work still in progress before the model's events are detached.
                _initializationToken?.Cancel();

                UnsubscribeFromModel();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Assumes a non-null model always has a Machine.
        /// </summary>
        private void UnsubscribeFromModel()
        {
            if (_model != null)
            {
                _model.Machine.OverlayAdded -= OverlayAdded;
                _model.Machine.OverlayRemoved -= OverlayRemoved;
                _model.Machine.DownloadProgress -= DownloadProgress;
                _model.Machine.LockAnimationTrigger -= ShowLockAnimation;
                _model.Machine.PrizePoolUpdate -= PrizePoolUpdate;
                _model.Machine.Deinitialized -= OnModelDeinitialized;
            }
        }

        public void SetCompleteState()
        {
        }

        public void SetMaintenanceState()
        {
        }

        public void SetLockedState()
        {
        }

        /// <summary>
        /// Can be called again on a reused tile, so the old state is torn down first. Cancelling
        /// first makes awaits from the previous model throw OperationCanceledException instead of
        /// adding overlays to the new one.
        /// </summary>
        public async void SetData(BigIconModel model)
        {
            _initializationToken?.Cancel();
            _initializationToken = new CancellationTokenSource();

            ResetHolders();

            BackgroundHolder.RemoveAllChildren();

            // Must come before _model is replaced, because it detaches the handlers from the
            // machine that _model still points to.
            UnsubscribeFromModel();

            _model = model;

            // For example, MachineId 42 gives the Id "Game42".
            Id = $"Game{_model?.Machine.MachineId}";

            _model.Machine.OverlayAdded += OverlayAdded;
            _model.Machine.OverlayRemoved += OverlayRemoved;
            _model.Machine.DownloadProgress += DownloadProgress;
            _model.Machine.LockAnimationTrigger += ShowLockAnimation;
            _model.Machine.PrizePoolUpdate += PrizePoolUpdate;
            _model.Machine.Deinitialized += OnModelDeinitialized;

            try
            {
                // The dynamic overlays are copied into a new list before the call.
                await _model.OverlayController.AddOverlaysAsync(_model.Machine.MachineId, this, new List<IconOverlay>(_model.Machine.DynamicOverlays), false, false, _initializationToken.Token);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Only cancels pending overlay work; the event handlers stay attached until SetData or
        /// Dispose.
        /// </summary>
        private void OnModelDeinitialized()
        {
            _initializationToken?.Cancel();
        }

        /// <summary>
        /// Replaces the background content with the icon and switches the icon states to Icon;
        /// isNew is not read.
        /// </summary>
        public void SetIcon(AbstractNode icon, bool isNew)
        {
            BackgroundHolder.SetSingleChild(icon);

            IconStates_Icon();
        }

        private async void OverlayAdded(IconOverlay overlay)
        {
            try
            {
                if (overlay == IconOverlay.Loading)
                {
                    // The room picks the holder: DOWNSTAIRS uses the normal in-progress holder,
                    // any other room uses the tall one. Replacing the map entry makes
                    // DownloadProgress and RemoveOverlay(Loading) use the same holder.
                    _overlayPlaceholders[IconOverlay.Loading] = (_currentRoomObservationService.CurrentRoom == Slots.Common.API.Model.Rooms.RoomName.DOWNSTAIRS ? _slotInProressPlaceholder : _slotInProressTallPlaceholder);
                }

                await _model.OverlayController.AddOverlayAsync(this, overlay, false, _initializationToken.Token);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        private void OverlayRemoved(IconOverlay overlay)
        {
            RemoveOverlay(overlay);
        }

        /// <summary>
        /// The level string is passed to the overlay controller unchanged; cancellation is ignored
        /// as in OverlayAdded.
        /// </summary>
        private async void ShowLockAnimation(string level)
        {
            try
            {
                await _model.OverlayController.ShowLockAnimationAsync(this, level, _initializationToken.Token);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Looks for a node with id "progress" in the current Loading holder and does nothing if it
        /// is missing, for example before the Loading overlay has been added.
        /// </summary>
        private void DownloadProgress(float value)
        {
            var progressBar = _overlayPlaceholders[IconOverlay.Loading]
                .FindById<ProgressBarNode>(ProgressBarId);

            if (progressBar != null)
            {
                progressBar.Numeric.Value = value;
            }
        }

        /// <summary>
        /// Writes the text into the "JackpotNum" node of the Jackpot holder if that node exists;
        /// otherwise the update is dropped.
        /// </summary>
        private void PrizePoolUpdate(string prizePool)
        {
            var tvNode = _overlayPlaceholders[IconOverlay.Jackpot]
                .FindById<BitmapTextNode>("JackpotNum");
            if (tvNode != null)
            {
                tvNode.TextRenderer.Text = prizePool;
            }
        }

        /// <summary>
        /// Only switches the coming-soon state machine to Comingsoon.
        /// </summary>
        public void MakeGolden()
        {
            ComingSoonStates_Comingsoon();
        }

        /// <summary>
        /// Ignores level and always appends to the small lock holder without clearing what is
        /// already there.
        /// </summary>
        public void AddLockOverlay(string level, AbstractNode overlay)
        {
            _lockSmallPlaceholder.AddChild(overlay);
        }

        /// <summary>
        /// Appends, so adding the same type twice leaves two children in its holder.
        /// </summary>
        public void AddOverlay(IconOverlay type, AbstractNode overlay)
        {
            _overlayPlaceholders[type].AddChild(overlay);
        }

        /// <summary>
        /// Clears every child of the holder, including children added by other types that share it.
        /// </summary>
        public void RemoveOverlay(IconOverlay type)
        {
            _overlayPlaceholders[type].RemoveAllChildren();
        }

        /// <summary>
        /// Resets only the icon and coming-soon state machines; the tornemex and craft states keep
        /// their values. Only holders currently in the map are cleared, so for Loading that is
        /// whichever in-progress holder OverlayAdded chose last.
        /// </summary>
        public void ResetHolders()
        {
            IconStates_Default();
            ComingSoonStates_DefaultStates();

            foreach (var holder in _overlayPlaceholders)
            {
                holder.Value.RemoveAllChildren();
            }
        }

        /// <summary>
        /// Returns 0 when no model is set.
        /// </summary>
        public int SlotId => _model?.Machine.MachineId ?? 0;

        /// <summary>
        /// Each helper below sends one event to one child's state machine; what that state shows is
        /// defined by the scene template.
        /// </summary>
        public void IconTallButton_NoSoundHover()
        {
            _iconTallButton.StateMachine.SendEvent(States.NoSoundHover);
        }
        public void IconTallButton_YesSoundHover()
        {
            _iconTallButton.StateMachine.SendEvent(States.YesSoundHover);
        }
        public void IconTallButton_Up()
        {
            _iconTallButton.StateMachine.SendEvent(States.Up);
        }
        public void ComingSoonStates_DefaultStates()
        {
            _comingSoonStates.StateMachine.SendEvent(States.DefaultStates);
        }
        public void ComingSoonStates_Comingsoon()
        {
            _comingSoonStates.StateMachine.SendEvent(States.Comingsoon);
        }
        public void IconStates_Default()
        {
            _iconStates.StateMachine.SendEvent(States.Default);
        }
        public void IconStates_Icon()
        {
            _iconStates.StateMachine.SendEvent(States.Icon);
        }
        public void TornemexShowState_Default()
        {
            _tornemexShowState.StateMachine.SendEvent(States.Default);
        }
        public void TornemexShowState_Inline()
        {
            _tornemexShowState.StateMachine.SendEvent(States.Inline);
        }
        public void CraftHolderState_Default()
        {
            _craftHolderState.StateMachine.SendEvent(States.Default);
        }
        public void CraftHolderState_Inline()
        {
            _craftHolderState.StateMachine.SendEvent(States.Inline);
        }

        /// <summary>
        /// Lookups are chained: the button, the coming-soon states, the icon states and the loading
        /// holder are each searched inside a node found earlier, so these lines must keep this
        /// order. The base call comes last, after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _iconTall = _sceneObject.FindById<ControlNode>("IconTall");
            _iconTallButton = _iconTall.FindById<ButtonNode>("IconTallButton");
            _challengePlaceholder = _iconTall.FindById<ControlNode>("ChallengePlaceholder");
            _jackpotMissionPlaceholder = _iconTall.FindById<ControlNode>("jackpotMissionPlaceholder");
            _maintenancePlaceholder = _iconTall.FindById<ControlNode>("MaintenancePlaceholder");
            _lockTitlePlaceholder = _iconTall.FindById<ControlNode>("LockTitlePlaceholder");
            _lockSmallPlaceholder = _iconTall.FindById<ControlNode>("LockSmallPlaceholder");
            _openToAllPlaceholder = _iconTall.FindById<ControlNode>("OpenToAllPlaceholder");
            _downloadIconPlaceholder = _iconTall.FindById<ControlNode>("DownloadIconPlaceholder");
            _slotInProressPlaceholder = _iconTall.FindById<ControlNode>("SlotInProressPlaceholder");
            _slotInProressTallPlaceholder = _iconTall.FindById<ControlNode>("SlotInProressTallPlaceholder");
            _payToUnlockPlaceholder = _iconTall.FindById<ControlNode>("PayToUnlockPlaceholder");
            _newPlaceholder = _iconTall.FindById<ControlNode>("NewPlaceholder");
            _comingsoonPlaceholder = _iconTall.FindById<ControlNode>("ComingsoonPlaceholder");
            _comingsoonBottomPlaceholder = _iconTall.FindById<ControlNode>("ComingsoonBottomPlaceholder");
            _premiumPlaceholder = _iconTall.FindById<ControlNode>("PremiumPlaceholder");
            _jackpotPlaceholder = _iconTall.FindById<ControlNode>("JackpotPlaceholder");
            _puzzlePlaceholder = _iconTall.FindById<ControlNode>("PuzzlePlaceholder");
            _customStampPlaceholder = _iconTall.FindById<ControlNode>("customStampPlaceholder");
            _featuredPlaceholder = _iconTall.FindById<ControlNode>("FeaturedPlaceholder");
            _elitePlaceholder = _iconTall.FindById<ControlNode>("ElitePlaceholder");
            _tornemexShowState = _iconTall.FindById<ControlNode>("tornemexShowState");
            _craftHolderState = _iconTall.FindById<ControlNode>("CraftHolderState");
            _superWinPlaceholder = _iconTall.FindById<ControlNode>("SuperWinPlaceholder");
            _reelTravelersIndicatorHolder = _iconTall.FindById<ControlNode>("reelTravelersIndicatorHolder");
            _comingSoonStates = _iconTallButton.FindById<ControlNode>("comingSoonStates");
            _lantavexShowHolder = _tornemexShowState.FindById<ContainerNode>("LantavexShowHolder");
            _craftHolder = _craftHolderState.FindById<ContainerNode>("CraftHolder");
            _iconStates = _comingSoonStates.FindById<ControlNode>("IconStates");
            _loadingGameHolder = _iconStates.FindById<ContainerNode>("loadingGameHolder");
            base.InitializeComponents();
        }
    }
}
