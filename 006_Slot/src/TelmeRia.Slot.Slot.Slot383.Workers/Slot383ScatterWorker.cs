/*
 * Plays the scatter win before the wheel. If stop was pressed, it first runs the monkey post-stop
 * animation that the stopped spin skipped. It then clears the scatter coins, removes the sticky
 * icons, starts the monkey win, plays the scatter action and plays the transition-to-wheel sound.
 * After a pressed stop it also runs the repeated prize flow and then clears it. Cancellation ends
 * the worker quietly. Other failures open the error popup, are logged and become an
 * OperationCanceledException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky;
using TelmeRia.Slot.Slot.Slot383.Monkey;
using TelmeRia.Slot.Slot.Slot383.Scatters;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.BlockingAction;
using XLog;

namespace TelmeRia.Slot.Slot.Slot383.Workers
{
    internal class Slot383ScatterWorker : IWorker
    {
        /// <summary>
        /// Id of the scene node that holds the transition sound.
        /// </summary>
        private const string TransitionSoundNodeId = "transition_to_wheel";
        
        private readonly Slot383RepeatedPrizeFlowProcessor _repeatedPrizeFlowProcessor;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly Slot383ScatterCoinController _scatterCoinController;
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot383MonkeyController _monkeyController;
        private readonly ISlotActionProvider _scatterActionProvider;
        private readonly IFramePulse _framePulse;
        private readonly Slot383MonkeyAnimationFlowController _animationFlowController;
        private readonly ISlotStopPressedProvider _stopPressedProvider;
        /// <summary>
        /// Lazy delays the scene lookup until the first Play, and the found sound node is reused on
        /// later runs.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _transitionToWheelSound;
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot383ScatterWorker));

        public Slot383ScatterWorker(IMachineOpenPopupManager machineOpenPopupManager,
            Slot383ScatterCoinController scatterCoinController, 
            IStickyIconController stickyIconController,
            Slot383MonkeyController monkeyController, 
            ISlotActionProvider scatterActionProvider,
            IFramePulse framePulse, 
            Slot383MonkeyAnimationFlowController animationFlowController, 
            ISlotStopPressedProvider stopPressedProvider, 
            Slot383RepeatedPrizeFlowProcessor repeatedPrizeFlowProcessor,
            ISlotSceneProvider sceneProvider)
        {
            _machineOpenPopupManager = machineOpenPopupManager;
            _scatterCoinController = scatterCoinController;
            _stickyIconController = stickyIconController;
            _monkeyController = monkeyController;
            _scatterActionProvider = scatterActionProvider;
            _framePulse = framePulse;
            _animationFlowController = animationFlowController;
            _stopPressedProvider = stopPressedProvider;
            _repeatedPrizeFlowProcessor = repeatedPrizeFlowProcessor;

            // The scene provider is captured by the closure rather than stored in a field.
            _transitionToWheelSound = new Lazy<SoundPlayerNode>(() =>
                sceneProvider.SlotScene.FindById<ControlNode>(TransitionSoundNodeId).ExtractSound());
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                if (_stopPressedProvider.HasStopPressed)
                {
                    await _animationFlowController.PostStopProcessAsync(token);
                }

                // The coins and sticky icons are removed before the scatter action starts.
                _scatterCoinController.ClearScatterCoins();
                _stickyIconController.RemoveIcons();
                _monkeyController.Win();
                
                // Unlike the regular stop worker, this awaits StartActionAsync directly, with no
                // safe variant and no extra cancellation wrapper.
                await _framePulse.StartActionAsync(_scatterActionProvider.GetAction(), token);

                _transitionToWheelSound.Value.Play();

                // The repeated prize flow runs here only after a pressed stop, and Clear is called
                // once that flow has finished.
                if (_stopPressedProvider.HasStopPressed)
                {
                    await _repeatedPrizeFlowProcessor.ProcessAsync(token);
                    _repeatedPrizeFlowProcessor.Clear();
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                await _machineOpenPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, 
                    token,
                    BlockingActionCommandType.SomethingWentWrongError, true);
                Log.Error(e.Message);
                throw new OperationCanceledException();
            }
        }
    }
}
