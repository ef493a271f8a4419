/*
 * Drives the slot 370 bonus wheel's display while it spins. Each time the detector steps into the
 * next lower five-sector wedge, the wedge six positions back is repainted with a prize from the
 * server's start-game wedge list, so the wheel seems to have endless content. Repainting starts
 * only once the pointer has come down from wedge 15 to below 7, and from then on each repaint
 * advances a cursor through the server list. While _stopping is set and the repainted wedge equals
 * _wheelSpinStopSector, _prize is shown there instead, and its neighbour is changed if it would
 * show the same type. OnStopped clears the stop request.
 */
namespace TelmeRia.Slot.Slot.Slot370.Wheel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
    using TelmeRia.Slot.Wheel;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using XLog;
    using Configs;
    using Api.Dto.MiniGame;
    using ErrorHandling;
    using Slot369.Wheel.Container;

    /// <inheritdoc />
    public class Slot370WheelController : WheelController
    {
        /// <summary>
        /// Gets or sets a value indicating whether check wheel stopping.
        /// </summary>
        public bool _stopping;

        /// <summary>
        /// gets or sets inner prize.
        /// </summary>
        public Slot370WheelPrize _prize;
        private static Logger Log = LogManager.Default.GetLogger("Slot370WheelController");
        /// <summary>
        /// Only the first exception is logged and passed to the error handler; the counter is never
        /// reset, so later exceptions are swallowed.
        /// </summary>
        private int _errorLogCounter;
        private readonly int _wheelStartWedge = 0;
        /// <summary>
        /// Candidates for the wedge beside the stop wedge; the first entry unlike both the prize
        /// and the wedge beyond is chosen, e.g. prize "coins", beyond "wilds" gives "free_spins".
        /// </summary>
        private readonly string[] _winTypes = new[]
            { "wilds", "free_spins", "multiplier", "coins", "jackpot_wheel" };
        private const string SlicePattern = "slice_{0}";

        /// <summary>
        /// Wheel sector stop index.
        /// </summary>
        public int _wheelSpinStopSector = -1;

        /// <summary>
        /// Cursor into the server wedge list. It starts at 15, advances once per repaint and wraps
        /// to 0 after 37, so the list must hold at least 38 entries.
        /// </summary>
        private int _serverSectorPointer = 15;

        /// <summary>
        /// Five detector sectors form one visual wedge; sector index 37 maps to wedge 7 by integer
        /// division.
        /// </summary>
        private readonly int _sectorsInWedge = 5;

        private List<ControlNode> _wheelWedges;
        /// <summary>
        /// Last accepted wedge index. Starting at -1 makes the first accepted wedge 15, because
        /// prevIndex -2 wraps to _wheelEndWedge.
        /// </summary>
        private int _pointer = -1;
        /// <summary>
        /// Repainted node index is pointer minus six, wrapped into 0..15: pointer 6 gives 0,
        /// pointer 3 gives 13.
        /// </summary>
        private readonly int _wedgeOffset = 6;
        /// <summary>
        /// Set the first time the pointer drops below 7 and never cleared here, so from then on
        /// every accepted wedge is repainted.
        /// </summary>
        private bool _startInfiniteWheel = false;
        /// <summary>
        /// Lowercase type shown on each wedge index, seeded from the start-game mapping and updated
        /// on each repaint; used to look up the stop wedge's neighbours.
        /// </summary>
        private Dictionary<int, string> _infiniteWheelWedgeMapping;
        private readonly int _wheelStartPoint = 7;
        private readonly int _wheelEndWedge = 15;
        private readonly int _lastServerSector = 37;
        /// <summary>
        /// Lowercase type of the last repainted wedge, which in the descending order is the
        /// neighbour at wedgeIndex + 1.
        /// </summary>
        private string _prevWedgePrizeType;
        private readonly int _wheelWedgesCount = 16;
        private Slot370WheelControllerFacade _facade;
        private readonly Slot370ErrorHandler _errorHandler;
        private readonly Slot370MainConfig _config;
        private readonly Slot369WheelTickerSoundWrapper _ticker;
        private readonly IResponseProvider<Slot370MaasStartGameModel> _responseProvider;
        private readonly GameFeatureManager _gameFeatureManager;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="facade">Wheel controller facade.</param>
        /// <param name="gameFeatureManager">Gem feature manager object.</param>
        /// <param name="responseProvider">Response provider object.</param>
        /// <param name="wheel">Wheel node.</param>
        /// <param name="framePulse">Frame pulse.</param>
        /// <param name="sectors">Sectors.</param>
        /// <param name="states">Wheel states.</param>
        /// <param name="sectorDetector">Sector detector.</param>
        /// <param name="startSectorIndex">Start sector index.</param>
        /// <param name="segmentType">Segment type.</param>
        public Slot370WheelController(
            Slot370WheelControllerFacade facade,
            GameFeatureManager gameFeatureManager,
            IResponseProvider<Slot370MaasStartGameModel> responseProvider,
            ControlNode wheel,
            IFramePulse framePulse,
            IReadOnlyList<IWheelSector> sectors,
            IReadOnlyList<IWheelState> states,
            ISectorDetector sectorDetector,
            Slot370MainConfig config,
            Dictionary<int, string> startGameWedgeMapping,
            Slot369WheelTickerSoundWrapper ticker,
            Slot370ErrorHandler errorHandler,
            int startSectorIndex = 0,
            WheelSegmentType segmentType = WheelSegmentType.CellByCell)
            : base(framePulse, sectors, states, sectorDetector, startSectorIndex, segmentType)
        {
            // Later indexed as 0..15, so the order of the returned nodes decides which node each
            // wedge index paints.
            _wheelWedges = wheel.FindAllByPattern<ControlNode>(SlicePattern);
            _responseProvider = responseProvider;
            _config = config;
            _ticker = ticker;
            _errorHandler = errorHandler;
            _gameFeatureManager = gameFeatureManager;
            _facade = facade;
            _errorLogCounter = 0;
            // Copied so later updates leave the caller's dictionary unchanged.
            _infiniteWheelWedgeMapping = new Dictionary<int, string>(startGameWedgeMapping);
        }

        /// <inheritdoc />
        protected override void OnSectorChanged()
        {
            try
            {
                base.OnSectorChanged();
                if (BigSectorChanged())
                {
                    if (_stopping)
                    {
                        // Ticks once per wedge change, only while stopping.
                        _ticker.Tick();
                    }

                    var wedgeId = _currentSector.Index / _sectorsInWedge;
                    var prevIndex = _pointer - 1;
                    if (prevIndex < _wheelStartWedge)
                    {
                        prevIndex = _wheelEndWedge;
                    }

                    // Only a step to the next lower wedge is accepted, so accepted wedges run 15,
                    // 14, ..., 0, then 15 again; any other move returns with _pointer unchanged.
                    if (wedgeId != prevIndex)
                    {
                        return;
                    }

                    _pointer = _currentSector.Index / _sectorsInWedge;
                    if (_serverSectorPointer > _lastServerSector)
                    {
                        // Wraps the server cursor from 38 back to 0 before it is used.
                        _serverSectorPointer = _wheelStartWedge;
                    }

                    if (_pointer < _wheelStartPoint)
                    {
                        _startInfiniteWheel = true;
                    }

                    var sectorPointer = _pointer;
                    if (_startInfiniteWheel)
                    {
                        //INFINITE wheel logic
                        var wedgeIndex = sectorPointer - _wedgeOffset;
                        if (wedgeIndex < 0)
                        {
                            // Example: pointer 5 gives 5 - 6 = -1, plus 16 is wedge 15.
                            wedgeIndex = _wheelWedgesCount + wedgeIndex;
                        }

                        var node = _wheelWedges[wedgeIndex];
                        var wedges = _responseProvider.Current.StartMiniGame.Items[0].Wedges;
                        string type;
                        double value;

                        // The forced prize replaces the server entry only on the stop wedge and
                        // only while stopping.
                        if (_stopping && wedgeIndex == _wheelSpinStopSector)
                        {
                            type = _prize.PrizeType;
                            value = _prize.PrizeValue;
                            var nextPointer = (wedgeIndex + 1) % _wheelWedgesCount;
                            var nextType = _infiniteWheelWedgeMapping[nextPointer];
                            // The wedge at +1 was repainted one step earlier. If it shows the
                            // prize type, it gets a type from _winTypes unlike both the prize and
                            // the wedge at +2, with value and type taken from the first server
                            // wedge of that type.
                            if (type.ToLowerInvariant() == nextType)
                            {
                                var nextNextPointer = (nextPointer + 1) % _wheelWedgesCount;
                                var nextNextType = _infiniteWheelWedgeMapping[nextNextPointer];
                                var finalType = _winTypes.First(element =>
                                    element != type.ToLowerInvariant() &&
                                    element != nextNextType);
                                var wedge = wedges.First(element => element.Prize.Type.ToLowerInvariant() == finalType);
                                var wedgeNode = _wheelWedges[nextPointer];
                                wedgeNode.PostStateMachineEvent(wedge.Prize.Type.ToLowerInvariant());
                                _facade.SetWedgeValue(
                                    nextPointer,
                                    wedgeNode,
                                    wedge.Prize.Type,
                                    wedge.Prize.Value);
                                AddMappingToInfiniteWheel(nextPointer, wedge.Prize.Type.ToLowerInvariant());
                            }

                            SetWedgeInfo(wedgeIndex, node, type, value);
                        }
                        else
                        {
                            var prizeTypes = wedges[_serverSectorPointer];
                            type = prizeTypes.Prize.Type;
                            value = prizeTypes.Prize.Value;
                            // Prevents two equal neighbouring types by falling back to the first
                            // server wedge of any other type.
                            if (_prevWedgePrizeType == type.ToLowerInvariant())
                            {
                                var sec = wedges.First(element =>
                                    element.Prize.Type.ToLowerInvariant() != type.ToLowerInvariant());
                                type = sec.Prize.Type;
                                value = sec.Prize.Value;
                            }

                            SetWedgeInfo(wedgeIndex, node, type, value);
                        }

                        // Advances on both branches, so the stop wedge also uses up one server
                        // entry.
                        _serverSectorPointer++;
                    }
                }
            }
            catch (Exception e)
            {
                // Dumps every server wedge once, to help diagnose the failure.
                if (_errorLogCounter == 0)
                {
                    _errorLogCounter++;
                    var sb = new StringBuilder();
                    foreach (var itm in _responseProvider.Current.StartMiniGame.Items[0].Wedges)
                    {
                        sb.AppendLine(
                            $"Wheel wedge with id: {itm.Id} has prize type {itm.Prize.Type} and value {itm.Prize.Value}");
                    }

                    Log.Error(sb.ToString());
                    sb.Clear();
                    _errorHandler.Handle(e, CancellationToken.None);
                }
            }
        }

        private bool BigSectorChanged()
        {
            var sectorId = _currentSector.Index / _sectorsInWedge;
            // True whenever the current sector's wedge differs from _pointer, including moves that
            // OnSectorChanged then rejects.
            return sectorId != _pointer;
        }

        private void AddMappingToInfiniteWheel(int index, string type)
        {
            // Inserts or overwrites, so each index keeps a single entry.
            if (_infiniteWheelWedgeMapping.ContainsKey(index))
            {
                _infiniteWheelWedgeMapping[index] = type;
            }
            else
            {
                _infiniteWheelWedgeMapping.Add(index, type);
            }
        }

        /// <inheritdoc />
        protected override void OnStopped()
        {
            base.OnStopped();
            // Stops forcing _prize on later spins until these are set again; _prize, _pointer and
            // the infinite-wheel flag keep their values.
            _stopping = false;
            _wheelSpinStopSector = -1;
        }

        private void SetWedgeInfo(int wedgeIndex, ControlNode node, string type, double value)
        {
            node.PostStateMachineEvent(type.ToLowerInvariant());
            // The value is cast to long, which drops any fraction, e.g. 2.9 shows as 2.
            _facade.SetWedgeValue(wedgeIndex, node, type, (long)value);
            _prevWedgePrizeType = type.ToLowerInvariant();
            // Records the new type so the stop branch can compare neighbours against it.
            AddMappingToInfiniteWheel(wedgeIndex, type.ToLowerInvariant());
        }
    }
}
