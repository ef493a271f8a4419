/*
 * Builds the stop action for the reel engine at index 4 and the bonus effects that follow it. The
 * reel part is built per reel as a cascade. Each reel triggers the wheel anticipation state, ramps
 * to the bonus spin speed, holds, ramps back to the regular speed, then stops on icons taken from
 * the sub-view response and waits for the stop. After that, a group built through AddParallel
 * plays the win-position icon, updates the free-spin counter and plays the wheel win state, and a
 * final delay closes the sequence. Both wheel animations derive their state name from the same
 * BonusReelState in the shared state holder.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.BonusReel.WinIcon;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot320.Configs;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Core.Actions;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.StagesBase;
using XLog;
using AbstractAction = Monosyne.Actions.AbstractAction;

namespace TelmeRia.Slot.Slot.Slot320.StickyFeature
{
    public class Slot320BonusReelStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Static logger, used only when the win-position animation fails.
        /// </summary>
        protected static Logger Log = LogManager.Default.GetLogger(nameof(Slot320BonusReelStopActionProvider));
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290CounterController _counterController;
        private readonly Slot320BonusStateHolder _stateHolder;
        private readonly Slot320WinIconFactory _winIconFactory;
        private readonly Slot320WinIconDataProvider _winIconDataProvider;
        private readonly Slot320WheelIconHolder _iconHolder;
        private readonly Slot320BonusReelDataProvider _bonusReelDataProvider;
        private readonly IStageHolder _stageHolder;
        private readonly ISlotStateProvider _slotState;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly ISlot320RespinsConfig _respinsConfig;
        private readonly ISlot290NodeSceneProvider _wheelWinNodeProvider;
        private readonly ISlot290NodeSceneProvider _wheelAnticipatorNodeProvider;
        private readonly ICondition _freeSpinsWonCondition;
        private readonly ICondition _hasNextRsSession;

        public Slot320BonusReelStopActionProvider(
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot290CounterController counterController,
            Slot320BonusStateHolder stateHolder,
            Slot320WinIconFactory winIconFactory,
            Slot320WinIconDataProvider winIconDataProvider,
            Slot320WheelIconHolder iconHolder,
            Slot320BonusReelDataProvider bonusReelDataProvider,
            IStageHolder stageHolder,
            ISlotStateProvider slotState,
            IMultiReelEngine multiReelEngine,
            IReelSoundModel soundModel,
            IMultiEngineResponseHolder responseHolder,
            IMultiGameConfig gameConfig,
            ISlot320RespinsConfig respinsConfig,
            ISlot290NodeSceneProvider wheelWinNodeProvider,
            ISlot290NodeSceneProvider wheelAnticipatorNodeProvider)
        {
            _responseProvider = responseProvider;
            _counterController = counterController;
            _stateHolder = stateHolder;
            _winIconFactory = winIconFactory;
            _winIconDataProvider = winIconDataProvider;
            _iconHolder = iconHolder;
            _bonusReelDataProvider = bonusReelDataProvider;
            _stageHolder = stageHolder;
            _slotState = slotState;
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            _gameConfig = gameConfig;
            _respinsConfig = respinsConfig;
            _wheelWinNodeProvider = wheelWinNodeProvider;
            _wheelAnticipatorNodeProvider = wheelAnticipatorNodeProvider;
            // Both conditions are looked up by name once, here in the constructor. Later checks
            // call IsSatisfied on these cached instances.
            _freeSpinsWonCondition = conditionProvider.GetCondition<ICondition>("FreeSpinsWon");
            _hasNextRsSession = conditionProvider.GetCondition<ICondition>("HasNextReSpinsSession");
        }
        
        public AbstractIntervalAction GetAction()
        {
            // The response and the stop icons are read when GetAction runs, not when the action
            // plays. GetAction must therefore be called after the response holder has the current
            // response. The icon set is captured by the stop closure below.
            var response = _responseHolder.SubViewReels[4][0];
            var reelIconsSet = _bonusReelDataProvider.GetBonusReelIcons(response);
            var config = _gameConfig.GameConfigs[4].RegularSpinConfig;

            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[4],
                    _soundModel,
                    BuildType.Series)
                .AddReelStopAction((sb, reelIndex) =>
                {
                    // The second ChangeVelocity returns to the regular spin speed. The AddDelay of
                    // ChangeSpeedDuration that follows lets that ramp finish before AddReelStop.
                    sb.AddCustom(new FuncIntervalAction(AnticipateWheel))
                        .ChangeVelocity(new Vector2D(0, _respinsConfig.BonusSpinSpeed), _respinsConfig.ChangeSpeedDuration)
                        .AddDelay(_respinsConfig.BonusReelStopDelay)
                        .ChangeVelocity(new Vector2D(0, config.SpinSpeed), _respinsConfig.ChangeSpeedDuration)
                        .AddDelay(_respinsConfig.ChangeSpeedDuration)
                        .AddReelStop(reelIconsSet)
                        .AddWaitReelStop();
                }, BuildType.Cascade)
                .AddParallel(b =>
                {
                    // The stage cancellation token is read at build time. If the current stage
                    // changes before playback, these tasks still use the old stage's token.
                    b.AddCustom(new LazyTaskAction(AnimWinPositionAsync, _stageHolder.CurrentStage.StageCancellationToken))
                        .AddCustom(new FuncIntervalAction(UpdateCounter))
                        .AddCustom(new LazyTaskAction(AnimWheelWinAsync, _stageHolder.CurrentStage.StageCancellationToken));
                })
                .AddDelay(_respinsConfig.BonusReelStopDelay)
                .Build();
        }
        
        /// <summary>
        /// Only acts when the "FreeSpinsWon" condition holds. Otherwise the counter is left as it
        /// is.
        /// </summary>
        private void UpdateCounter()
        {
            if (_freeSpinsWonCondition.IsSatisfied())
            {
                var updatedFreeSpinCounter = _responseProvider.Current.FreeSpins.Count;
                // During free spins with another respin session pending, one spin fewer is shown.
                // For example, a response count of 5 becomes 4. In every other case the count is
                // shown unchanged.
                var spins = _slotState.IsFreespins && _hasNextRsSession.IsSatisfied() ? updatedFreeSpinCounter - 1 : updatedFreeSpinCounter;
                _counterController.UpdateCurrentSpins(spins);
                _counterController.FreeSpinsState();
            }
        }
        
        private void AnticipateWheel()
        {
            // The state name counts from the column count down by the bonus reel state. For
            // example, ColumnCount 5 and BonusReelState 2 give "show_R3".
            var index = _respinsConfig.ColumnCount - _stateHolder.GetState().BonusReelState;
            var stateName = string.Format("show_R{0}", index);
            _wheelAnticipatorNodeProvider.GetNode().PostStateMachineEvent(stateName);
        }

        private Task AnimWheelWinAsync(System.Threading.CancellationToken token)
        {
            // Uses the same index formula as AnticipateWheel, so the win state matches the
            // anticipated one. The returned task is the node's own state-machine task.
            var index = _respinsConfig.ColumnCount - _stateHolder.GetState().BonusReelState;
            var stateName = string.Format("winR{0}", index);
            return _wheelWinNodeProvider.GetNode().PostStateMachineEventAsync(stateName, token);
        }

        /// <summary>
        /// Any exception is logged and swallowed, including one raised by cancelling the token. The
        /// lazy task therefore completes and the stop sequence goes on.
        /// </summary>
        private async Task AnimWinPositionAsync(System.Threading.CancellationToken token)
        {
            try
            {
                var winData = _winIconDataProvider.GetData();
                var winIcon = await _winIconFactory.CreateIconAsync(winData, token);
                _iconHolder.PutIcon(winIcon);
                await winIcon.AnimAsync(token);
                // Clears every icon in the holder once the animation ends, not only the one
                // created here.
                _iconHolder.DeleteAll();
            }
            catch (Exception e)
            {
                // Null-conditional access keeps the log call from throwing when no current
                // response exists.
                Log.Error($"AnimWinPositionAsync error with reels {_responseProvider?.Current?.ViewReels}", e);
            }
        }
    }
}
