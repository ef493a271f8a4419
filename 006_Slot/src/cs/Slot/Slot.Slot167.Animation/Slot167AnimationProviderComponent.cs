/*
 * Picks the win-line animation for engine 0 of a multi-engine machine. The regular and free-spin
 * animation components call GetLineAnimation and pass their own default action as a fallback.
 * Initialize caches engine 0's reel engine, configs, line model, line renderer and wild and
 * scatter icon indexes, and the three action builders read those cached values. Without a valid
 * super stack on a jackpot icon, the shared win-line list may be reordered and a one-time action
 * returned. Otherwise the spin mode picks a free-spin, auto-spin or regular line action.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using ReelsEngine;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot167.Animation
{
    public partial class Slot167AnimationProviderComponent : 
        SlotComponent
    {
        /// <summary>
        /// Every lookup into the per-engine collections uses this index, so only the first engine's
        /// data is animated here.
        /// </summary>
        private const int EngineIndex = 0;
        private readonly ISuperStackProvider _stackProvider;
        private ReelEngine _reelEngine;
        private MultiEngineResponseHolder _responseHolder;
        private IGameConfig _gameConfig;
        private IGraphicsSlotParams _slotParams;
        private IReelsLinesObject _linesRenderObject;
        private ILineModel _lineModel;
        private SlotStateProvider _slotState;
        /// <summary>
        /// These start empty so they are non-null before Initialize, which replaces both with icon
        /// indexes from the slot params.
        /// </summary>
        private List<int> _wildIndexes = new List<int>();
        private List<int> _scatterIndexes = new List<int>();

        public Slot167AnimationProviderComponent(
            ISuperStackProvider stackProvider)
        {
            _stackProvider = stackProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            
            // This is a direct cast, so an environment of another type throws
            // InvalidCastException. Initialize must run before GetLineAnimation, because every
            // builder reads the fields set below.
            var env = (MultiEngineMachineEnvironment) MachineEnvironment;
            _reelEngine = env
                .MultiReelEngines
                .ReelEngines[EngineIndex];
            _responseHolder = env.MultiResponseHolder;
            _gameConfig = env.MultiGameConfigs[EngineIndex];
            _slotParams = env.MultiSlotParams.Params[EngineIndex];
            _linesRenderObject = env.MultiLinesRenderObjects[EngineIndex];
            _slotState = env.SlotState;
            _lineModel = env.MultiSlotParams.MultiLineModels[EngineIndex];
            _wildIndexes = _slotParams.WildIcons.Select(i => i.IconIndex)
                .ToList();
            _scatterIndexes = _slotParams.ScatterIcons.Select(i => i.IconIndex)
                .ToList();
        }

        private ISpinConfig GetSpinConfig() =>
            MultiEngineUtils.GetSpinConfig(
                _slotState,
                _gameConfig);

        private bool TryReOrderScatterWinLine()
        {
            var wins = _responseHolder.SubWinLines[EngineIndex];
            var line = wins.FirstOrDefault(i => i.LineIndex == 0);
            if (line is null)
            {
                return false;
            }

            wins.Remove(line);
            wins.Add(line);
            return true;
        }

        public AbstractIntervalAction GetLineAnimation(
            IReelSoundModel soundModel,
            AbstractIntervalAction defaultAction)
        {
            if (!_reelEngine.Active)
            {
                return defaultAction;
            }

            var superStack = _stackProvider.GetSuperStack(
                CurrentResponse);
            // All(i => i != IconId) is true when the super stack's icon is none of the jackpot
            // icons. In that case, as when the stack is invalid, the three line actions below are
            // skipped.
            if (!superStack.IsValid ||
                Slot167Constants.JackpotIconIds.All(
                    i => i != superStack.IconId))
            {
                if (!TryReOrderScatterWinLine())
                {
                    return defaultAction;
                }

                return GetLineActionWithOneTimeActionEvent(soundModel);
            }

            // Free spins are tested before auto spins, so a state that is both gets the free-spin
            // action.
            if (_slotState.IsFreespins)
            {
                return GetFreeSpinVideoLineAnimation(
                    soundModel);
            }

            if (_slotState.IsAutospins)
            {
                return GetAutoSpinVideLineAnimation(
                    soundModel);
            }

            return GetVideoLineAnimation(
                soundModel);
        }

        /// <summary>
        /// Plays the "repeated" animation with an empty bonus index list. View reels, win lines and
        /// spin config are read at call time, so they match the current response.
        /// </summary>
        private AbstractIntervalAction GetVideoLineAnimation(
            IReelSoundModel soundModel) =>
            new RegularSpinLineAction(
                _reelEngine,
                _responseHolder.SubViewReels[EngineIndex],
                _responseHolder.SubWinLines[EngineIndex],
                _lineModel,
                _linesRenderObject,
                GetSpinConfig(),
                "repeated",
                _wildIndexes,
                new List<int>(),
                _scatterIndexes,
                soundModel.GetWinSound());

        private AbstractIntervalAction GetAutoSpinVideLineAnimation(
            IReelSoundModel soundModel) =>
            new AutoSpinLineAction(
                _reelEngine,
                _responseHolder.SubWinLines[EngineIndex],
                _lineModel,
                _linesRenderObject,
                GetSpinConfig(),
                soundModel.GetWinSound());

        private AbstractIntervalAction GetFreeSpinVideoLineAnimation(
            IReelSoundModel soundModel) =>
            new FreeSpinLineAction(
                _reelEngine,
                _responseHolder.SubWinLines[EngineIndex],
                _lineModel,
                _linesRenderObject,
                GetSpinConfig(),
                soundModel.GetWinSound());

        /// <summary>
        /// Announces OneTimeLineActionDone through the machine's event aggregator, with no payload.
        /// </summary>
        private void OnLineActionDone() =>
            MachineEnvironment.EventAggregator
                .SendMessage<Slot167Events.OneTimeLineActionDone>();
    }
}
