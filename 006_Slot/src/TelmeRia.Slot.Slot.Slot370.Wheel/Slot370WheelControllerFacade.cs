/*
 * Drives the Slot370 bonus wheel, which has a normal mode and a jackpot mode, on top of
 * WheelControllerFacadeBase. Initialize, InitializeNormalWheel and InitializeJackpotWheel each
 * build sectors and states and swap in a new controller through InitWheel, detaching the previous
 * controller's handlers first. The normal wheel reads its wedge prizes from the first mini game of
 * the current start-game response, writes them onto the "slice_N" scene nodes, and keeps the
 * unscaled coin values so a BetChanged event can redraw them. StopRotating must follow
 * StartRotating: it hands the stop sector and prize to the active controller and then completes
 * the idle spin state built by CreateStates.
 */
namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Wheel.Sector;
    using TelmeRia.Shared.Slot.Wheel.WheelStates;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Events.BetEvents;
    using TelmeRia.Slot.Wheel;
    using TelmeRia.Slot.Wheel.SectorContent;
    using Slots.Common;
    using Slots.Common.StagesBase;
    using Slots.Common.Utils;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Models;
    using Monosyne.Scene.V3;
    using Api.Dto.MiniGame;
    using Api.Models.StartGame;
    using Configs;
    using ErrorHandling;
    using Slot369.Wheel.Container;

    /// <summary>
    /// The Slot370 wheel controller facade.
    /// </summary>
    public class Slot370WheelControllerFacade : WheelControllerFacadeBase, IListener<BetChanged>
    {
        private const string SlicePattern = "slice_{0}";
        /// <summary>
        /// Sector target that StartRotating spins towards and StopRotating points at the landing
        /// sector. It is rebuilt by every InitWheel call.
        /// </summary>
        private DynamicWheelSector _innerSector;
        /// <summary>
        /// Infinite-rotation state captured in CreateStates. Completing it in StopRotating ends the
        /// free spin so the wheel can land.
        /// </summary>
        private InfinityRotationState _idleState;
        /// <summary>
        /// The "wheel" node is looked up in the slot scene on first access rather than at
        /// construction, and then cached.
        /// </summary>
        private readonly Lazy<ControlNode> _wheel;
        private readonly Slot370WheelConfig _wheelConfig;
        private readonly Slot370JackpotWheelConfig _jackpotWheelConfig;
        private readonly GameFeatureManager _gameFeatureManager;
        private readonly Slot370MainConfig _config;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<Slot370MaasStartGameModel> _responseProvider;
        private readonly IFramePulse _framePulse;
        private readonly Slot369WheelTickerSoundWrapper _control;
        private readonly Slot370ErrorHandler _errorHandler;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Maps a slice node index to the lower-cased prize type shown on it. It is filled by
        /// GenerateStartGameWedges and passed to Slot370WheelController.
        /// </summary>
        private Dictionary<int, string> _startWheelWedges = new Dictionary<int, string>();
        /// <summary>
        /// Unscaled coin values keyed by slice index. They are kept so that Handle(BetChanged) can
        /// reapply the current bet scaling without the original response.
        /// </summary>
        private readonly Dictionary<int, long> _coinWedges = new Dictionary<int, long>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="framePulse">Frame pulse service.</param>
        /// <param name="sceneProvider">Scene provider.</param>
        /// <param name="gameFeatureManager">Gem feature manager object.</param>
        /// <param name="eventAggregator">Event aggregator object.</param>
        /// <param name="responseProvider">Response provider object.</param>
        /// <param name="wheelConfig">Wheel config object.</param>
        /// <param name="jackpotWheelConfig">Jackpot wheel config.</param>
        /// <param name="config">Slot370 config object.</param>
        /// <param name="errorHandler">Slot370 error handler object.</param>
        /// <param name="stageHolder">Stage holder object.</param>
        /// <param name="startSectorIndex">Start sector index.</param>
        /// <param name="segmentType">Segment type.</param>
        public Slot370WheelControllerFacade(
            IFramePulse framePulse,
            ISlotSceneProvider sceneProvider,
            GameFeatureManager gameFeatureManager,
            IEventAggregator eventAggregator,
            IResponseProvider<Slot370MaasStartGameModel> responseProvider,
            Slot370WheelConfig wheelConfig,
            Slot370JackpotWheelConfig jackpotWheelConfig,
            Slot370MainConfig config,
            Slot370ErrorHandler errorHandler,
            IStageHolder stageHolder,
            int startSectorIndex = 0,
            WheelSegmentType segmentType = WheelSegmentType.CellByCell) : base(
            framePulse,
            new NullSectorChangedSoundHandler(),
            startSectorIndex,
            segmentType)
        {
            _framePulse = framePulse;
            _gameFeatureManager = gameFeatureManager;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _wheelConfig = wheelConfig;
            _jackpotWheelConfig = jackpotWheelConfig;
            _config = config;
            _errorHandler = errorHandler;
            _stageHolder = stageHolder;
            // The base class is given a null sector-change sound handler, while the ticker sound
            // wrapper created below goes to the controllers instead.
            _wheel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("wheel"));
            _control = new Slot369WheelTickerSoundWrapper(sceneProvider);
        }

        /// <inheritdoc />
        public override void Initialize()
        {
            var sectors = CreateSectors();

            // Builds the normal wheel and then subscribes to BetChanged, so coin wedges follow bet
            // changes.
            InitWheel(sectors, false);

            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// Initialize jackpot wheel object.
        /// </summary>
        public void InitializeJackpotWheel()
        {
            // The previous controller's AngleChanged and SectorChanged handlers are detached
            // before InitWheel replaces WheelController, so the old controller no longer drives
            // this facade.
            RemoveOldControllerHandlers();

            var sectors = CreateJackpotWheelSectors();

            InitWheel(sectors, true);

            _eventAggregator.AddListener(this);
        }

        /// <summary>
        /// Initialize normal wheel.
        /// </summary>
        public void InitializeNormalWheel()
        {
            RemoveOldControllerHandlers();

            // CreateSectors also regenerates the wedge visuals and the start-wedge mapping from
            // the current start-game response.
            var sectors = CreateSectors();

            InitWheel(sectors, false);
        }

        /// <summary>
        /// Start wheel rotations.
        /// </summary>
        public void StartRotating()
        {
            Start(_innerSector);
        }

        /// <summary>
        /// Wheel stopping.
        /// </summary>
        /// <param name="sectorId">Wheel stop sector id.</param>
        /// <param name="wheelSector">Wheel sector.</param>
        /// <param name="prize">Wheel prize object.</param>
        public void StopRotating(int sectorId, int wheelSector, Slot370WheelPrize prize)
        {
            // Only the controller type that matches the current mode receives the stop data. The
            // normal controller gets the stop sector, the stopping flag and the prize, while the
            // jackpot controller gets only its Stopping flag.
            var controller = WheelController as Slot370WheelController;
            if (controller != null)
            {
                controller._wheelSpinStopSector = wheelSector;
                controller._stopping = true;
                controller._prize = prize;
            }

            var jackpotWheelController = WheelController as Slot370JackpotWheelController;
            if (jackpotWheelController != null)
            {
                jackpotWheelController.Stopping = true;
            }

            // The target sector is set and the stop data is assigned before the idle state
            // completes, so the wheel leaves infinite rotation already knowing where to land.
            _innerSector.SetSector(sectorId);
            _idleState.Complete();
        }

        /// <summary>
        /// Handle bet changed event.
        /// </summary>
        /// <param name="message">Bet changed message object.</param>
        public void Handle(BetChanged message)
        {
            // Only wedges recorded as coin prizes are redrawn. Each stored base value is rescaled
            // against the current feature value through ChangeCoinValuesOnWedges.
            var wedges = _wheel.Value.FindAllByPattern<ControlNode>(SlicePattern);

            foreach (var entry in _coinWedges)
            {
                var node = wedges[entry.Key];
                ChangeCoinValuesOnWedges(node, entry.Value);
            }
        }

        /// <summary>
        /// Set wedge value.
        /// </summary>
        /// <param name="index">Wedge index time.</param>
        /// <param name="wedge">Wedge object(Control node).</param>
        /// <param name="type">Prize type.</param>
        /// <param name="value">Prize value.</param>
        public async void SetWedgeValue(int index, ControlNode wedge, string type, long value)
        {
            // The method is async void, so exceptions are caught here and routed to the error
            // handler with the current stage's token. That handler ignores cancellations and
            // reports any other error as SlotCanceled.
            try
            {
                // Jackpot-wheel and wilds wedges keep their scene content and get no text.
                if (type == Slot370WheelSectorType.JACKPOT_WHEEL || type == Slot370WheelSectorType.WILDS)
                {
                    return;
                }

                var newValue = value;
                if (type == Slot370WheelSectorType.COINS)
                {
                    // The coin value is scaled by FeatureValue / 50, and the division is done
                    // first. For example, with FeatureValue 100 a value of 20 displays as 40. The
                    // unscaled value is what gets stored.
                    newValue = value * (_gameFeatureManager.FeatureValue / 50);
                    _coinWedges[index] = value;
                }

                var formatedValue = newValue.ToShortenedStringDefaultSlotValues();
                var textNode = wedge.FindById<BitmapTextNode>(_config.WedgeTextNodesConfig[type]);
                // Multiplier wedges get an "X" prefix, so a value of 3 reads "X" followed by its
                // shortened text. All other types show the shortened value alone.
                textNode.TextRenderer.Text = type == Slot370WheelSectorType.MULTIPLIER ?
                    "X" + formatedValue :
                    formatedValue;
            }
            catch (Exception e)
            {
                await _errorHandler.Handle(e, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }

        private void ChangeCoinValuesOnWedges(ControlNode wedge, long value)
        {
            var newValue = value;
            // Uses the same scaling as SetWedgeValue, so a redraw after a bet change matches the
            // original rendering.
            newValue = value * (_gameFeatureManager.FeatureValue / 50);
            var textNode = wedge.FindById<BitmapTextNode>(_config.WedgeTextNodesConfig[Slot370WheelSectorType.COINS]);
            textNode.TextRenderer.Text = newValue.ToShortenedStringDefaultSlotValues();
        }


        /// <inheritdoc />
        protected override TransformModel GetWheelTransform()
        {
            return _wheel.Value.TransformModel;
        }

        /// <inheritdoc />
        protected override IReadOnlyList<IWheelSector> CreateSectors()
        {
            // Refreshes the wedge nodes and the start-wedge mapping before the sector list is
            // built.
            GenerateStartGameWedges();

            var builder = new RightCellWheelSectorBuilder();

            // One WheelSectorContent is made per distinct SectorId, and config entries that share
            // an id share that instance. For example, ids 1, 2, 1 yield two contents but three
            // sectors, and the first and third sectors hold the same content.
            var dic = _wheelConfig.WheelSectors.GroupBy(item => item.SectorId)
                .ToDictionary(
                    grouping => grouping.Key,
                    grouping => new WheelSectorContent(grouping.Key, 0));
            foreach (var wheelSector in _wheelConfig.WheelSectors)
            {
                // Every sector gets equal weight 1.0, in the order the config lists them.
                builder.AddSector(1.0f, dic[wheelSector.SectorId]);
            }

            return builder.Build();
        }

        private IReadOnlyList<IWheelSector> CreateJackpotWheelSectors()
        {
            var builder = new RightCellWheelSectorBuilder();

            // Mirrors CreateSectors for the jackpot wheel, but leaves the wedge nodes and the
            // start-wedge mapping untouched.
            var dic = _jackpotWheelConfig.JackpotWheelSectors.GroupBy(item => item.SectorId)
                .ToDictionary(
                    grouping => grouping.Key,
                    grouping => new WheelSectorContent(grouping.Key, 0));
            foreach (var wheelSector in _jackpotWheelConfig.JackpotWheelSectors)
            {
                builder.AddSector(1.0f, dic[wheelSector.SectorId]);
            }

            return builder.Build();
        }

        /// <inheritdoc />
        protected override IReadOnlyList<IWheelState> CreateStates()
        {
            var builder = new Slot370WheelStateBuilder();
            // States are always built from the normal wheel config, even when InitWheel sets up
            // the jackpot wheel.
            var states = builder.Build(_wheelConfig);

            // Captured here because StopRotating completes this state. A stop before any InitWheel
            // call would have no idle state to complete.
            _idleState = builder.IdleState;

            return states;
        }

        /// <inheritdoc />
        protected override ISectorDetector CreateSectorDetector()
        {
            return new RightDirectionSectorDetector();
        }

        private void InitWheel(IReadOnlyList<IWheelSector> sectors, bool jackpotWheel)
        {
            // The order matters: the states (and with them _idleState) and the detector come
            // first, then the controller is created. Handlers are attached only after
            // WheelController is assigned, and _innerSector is built last from Sectors.
            var states = CreateStates();
            var sectorDetector = CreateSectorDetector();
            WheelController = GenerateWheelController(sectors, states, sectorDetector, jackpotWheel);
            WheelTransform = GetWheelTransform();
            WheelController.AngleChanged += OnAngleChanged;
            WheelController.SectorChanged += SectorChangedSoundHandler.HandleSectorChanged;
            _innerSector = new DynamicWheelSector(Sectors);
        }

        private WheelController GenerateWheelController(IReadOnlyList<IWheelSector> sectors, IReadOnlyList<IWheelState> states, ISectorDetector sectorDetector, bool jackpotWheel)
        {
            if (!jackpotWheel)
            {
                // The normal controller also receives this facade, the scene wheel node, the
                // start-wedge mapping and the error handler. The jackpot controller gets only the
                // generic wheel inputs and the ticker sound.
                return new Slot370WheelController(this, _gameFeatureManager, _responseProvider, _wheel.Value, _framePulse, sectors, states, sectorDetector, _config, _startWheelWedges, _control, _errorHandler, _startSectorIndex, _segmentType);
            }

            return new Slot370JackpotWheelController(_framePulse, sectors, states, sectorDetector, _control, _startSectorIndex, _segmentType);
        }

        private void RemoveOldControllerHandlers()
        {
            if (WheelController != null)
            {
                WheelController.AngleChanged -= OnAngleChanged;
                WheelController.SectorChanged -= SectorChangedSoundHandler.HandleSectorChanged;
            }
        }

        private void GenerateStartGameWedges()
        {
            var wedges = _responseProvider.Current.StartMiniGame.Items[0].Wedges;
            var wedgeNodes = _wheel.Value.FindAllByPattern<ControlNode>(SlicePattern);
            // Slice nodes and response wedges run in opposite orders: node i shows wedge 15 - i,
            // so node 15 shows wedge 0 and node 0 shows wedge 15. This needs at least 16 slice
            // nodes and 16 wedges.
            for (int i = 15; i >= 0; i--)
            {
                int prizePointer = 15 - i;
                var node = wedgeNodes[i];
                // The lower-cased prize type is posted as a state machine event to switch the
                // node's look before its text is set.
                node.PostStateMachineEvent(wedges[prizePointer].Prize.Type.ToLowerInvariant());
                SetWedgeValue(i, node, wedges[prizePointer].Prize.Type, wedges[prizePointer].Prize.Value);
                GenerateStartWheelWedgeMapping(i, wedges, prizePointer);
            }
        }

        private void GenerateStartWheelWedgeMapping(int i, List<Slot370WedgeInfo> wedges, int prizePointer)
        {
            // An existing key is overwritten rather than added again, because the mapping survives
            // repeated CreateSectors calls.
            if (_startWheelWedges.ContainsKey(i))
            {
                _startWheelWedges[i] = wedges[prizePointer].Prize.Type.ToLowerInvariant();
            }
            else
            {
                _startWheelWedges.Add(i, wedges[prizePointer].Prize.Type.ToLowerInvariant());
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            // The listener is removed first, then the active controller is disposed, before the
            // base class cleans up.
            _eventAggregator?.RemoveListener(this);

            if (WheelController != null)
            {
                WheelController.Dispose();
            }

            base.Dispose();
        }
    }
}
