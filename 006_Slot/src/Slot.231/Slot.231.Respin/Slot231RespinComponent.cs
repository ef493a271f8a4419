/*
 * Marks the move into and out of Slot 231 respins. When respins start (previous had none, current
 * has some), it plays the current win lines, then the icon-20 win animation with its sound, then
 * sends a zero Win event, holding the runner's awaiter until this finishes. When respins end, it
 * sends PopupIsClosed instead. Cancellation of the machine's token ends the sequence quietly.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot231.DataProvider;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using Slots.Common.Events;
using Slots.Common.Utils;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.ReelEngineInfra.Systems;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Core.BaseGame.Config;

namespace TelmeRia.Slot.Slot.Slot231
{
    public class Slot231RespinComponent : SlotComponent, IRunnerComponent
    {
        private readonly ISlot231ResponseProvider _responseProvider;
        private readonly IIconModel _iconModel;
        private SoundPlayerNode _hammerWinSound;

        public Slot231RespinComponent(ISlot231ResponseProvider responseProvider, IIconModel iconModel)
        {
            _responseProvider = responseProvider;
            _iconModel = iconModel;
        }

        public override void Initialize()
        {
            base.Initialize();
            _hammerWinSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>(Slot231NodeId.Icon20Sound).ExtractSound();
        }

        /// <summary>
        /// Because the method is async void, the awaiter reference is what makes the runner wait
        /// for the animations to finish.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            // When Previous is null, the null-conditional comparison with 0 is false, so that case
            // triggers neither branch.
            if(_responseProvider.Current.RespinsCount > 0 && _responseProvider.Previous?.RespinsCount == 0)
            {
                awaiter.AddRef();
                try
                {
                    await PlayWinLinesAsync();
                    await PlayWinOnHammersAsync();
                    MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(0L, 0D));
                }
                catch (System.OperationCanceledException)
                {
                }
                finally
                {
                    // The release happens in finally so the runner is freed even when cancellation
                    // or another exception ends the sequence.
                    awaiter.Release();
                }
            }
            else if (_responseProvider.Previous?.RespinsCount > 0 && _responseProvider.Current.RespinsCount == 0)
            {
                MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
            }
        }

        private async Task PlayWinLinesAsync()
        {
            // The launcher is tied to the game frame pulse and the machine cancellation source,
            // and it is disposed when the method returns.
            using var actionLauncher = new ActionLauncher(MachineEnvironment.Game.FramePulse, MachineEnvironment.CancellationTokenSource);
            // The regular-spin config is used even though the action type is FreeSpinLineAction.
            var action = BuildReSpinLineAction(CurrentResponse, MachineEnvironment.GameConfig.RegularSpinConfig);
            var clearLinesAction = new ClearLinesAction(MachineEnvironment.LineRenderObject);
            // Lines are cleared only after the line action completes, because SequenceInterval
            // runs its actions in order.
            await actionLauncher.StartActionAsync(
                new SequenceInterval(
                    action,
                    clearLinesAction
                ));
        }
        
        private AbstractIntervalAction BuildReSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return new FreeSpinLineAction(MachineEnvironment.ReelEngine, response.WinLines, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, spinConfig,
                MachineEnvironment.FreeSpinSoundModel.GetWinSound());
        }
        
        private async Task PlayWinOnHammersAsync()
        {
            // The wait length comes from the "anim" animation of animated icon 20, so the wait
            // matches the animation.
            var animDuration =
                _iconModel.Icon(20, true, 0)
                    .GetAnimation("anim")
                    .DurationInMilliseconds;

            // Stopping before playing restarts the sound from the beginning.
            _hammerWinSound.Stop();
            // The 5 by 3 scan matches the grid size set in Slot231SlotParams. Each cell holding
            // icon 20 is substituted with the same icon playing "anim".
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (_responseProvider.Current.ViewReels[i][j] == 20)
                    {
                        MachineEnvironment.ReelEngine.SubstituteEntity(i, j, 20, 20,
                            true, "anim");
                    }
                }
            }
            
            _hammerWinSound.Play();
            await GameTimer.Wait((int)animDuration);
            // Substitute entities are removed after the wait, which returns the cells to their
            // normal icons.
            MachineEnvironment.ReelEngine.EntitiesEngine.RemoveEntitiesByFilter(SubstituteSystem.SubstituteMarker);
        }
    }
}
