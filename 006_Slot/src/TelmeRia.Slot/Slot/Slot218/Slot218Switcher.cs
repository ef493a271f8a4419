/*
 * Drives slot 218's switch between its regular game and its re-spins from the respins state
 * machine's events. Entering the begin or recovery state shows the re-spins scene and seeds the
 * field from the response's view, and each finished stop drops that re-spin's eggs. Entering the
 * end state drops the last eggs, then hides the scene and clears the field. All field work goes
 * through one Slot218TetrisController, which this component creates and disposes. Each handler
 * starts its async work without waiting for it, so failures show up only in the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot218.DataProvider;
using TelmeRia.Slot.Slot.Slot218.IconsPriceProvider;
using TelmeRia.Slot.Slot.Slot218.Progressive;
using TelmeRia.Slot.Slot.Slot218.Respins;
using IGameStateMachine = TelmeRia.Core.BaseGame.GameStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse>;

#pragma warning disable 618
namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>
    /// The switch of slot 218 between its regular game and its re-spins: when the re-spins begin (or are recovered) the
    /// re-spins' scene shows and the eggs of the view drop into the field (Slot218TetrisController); each re-spin's
    /// eggs drop in as its reels stop, the last one's as the re-spins end, and then the regular game shows again. The
    /// jackpot popups that the field awaits are in no version of the sources: their events are released at once.
    /// </summary>
    internal class Slot218Switcher : ListenerSlotComponent, IListener<Slot218Events.JackpotEvent>,
        IListener<Slot218Events.JackpotPostponedFreeSpins>
    {
        /// <summary>
        /// Used both for the jackpot notices and for the failures that RunAsync catches.
        /// </summary>
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("Slot218Switcher");

        private readonly IRespinsAnimator _respinsAnimator;
        private readonly ISlot218ResponseProvider _responseProvider;
        private readonly Slot218TetrisController _tetrisController;
        /// <summary>
        /// Only GetStateMachineInternal sets this; until that runs it stays null, which is why
        /// Unsubscribe checks it.
        /// </summary>
        private IRespinsStateMachine<SpinResponse> _stateMachine;

        public Slot218Switcher(IRespinsAnimator respinsAnimator, ITetrisAnimator tetrisAnimator, ITetris tetris,
            IIconsValueProvider iconsValueProvider, ISlot218ProgressiveAnimator progressiveAnimator,
            ISlot218ResponseProvider responseProvider)
        {
            _respinsAnimator = respinsAnimator;
            _responseProvider = responseProvider;
            // The controller is built here rather than injected, so this component owns it and
            // disposes it in Dispose.
            _tetrisController = new Slot218TetrisController(tetrisAnimator, tetris, iconsValueProvider, progressiveAnimator,
                responseProvider);
        }

        protected override IGameStateMachine GetStateMachineInternal()
        {
            // Caches the respins state machine for the handlers and for Subscribe, which reads its
            // states right after base.Subscribe.
            return _stateMachine = MachineEnvironment.GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.BeginRespins.ParamedEntered += OnBeginRespinsEntered;
            _stateMachine.RespinsRecovery.ParamedEntered += OnRespinsRecoveryEntered;
            _stateMachine.StopToRespins.Finished += OnRespinStopped;
            _stateMachine.EndOfRespins.ParamedEntered += OnEndOfRespinsEntered;
        }

        public override void Unsubscribe()
        {
            if (_stateMachine != null)
            {
                _stateMachine.BeginRespins.ParamedEntered -= OnBeginRespinsEntered;
                _stateMachine.RespinsRecovery.ParamedEntered -= OnRespinsRecoveryEntered;
                _stateMachine.StopToRespins.Finished -= OnRespinStopped;
                _stateMachine.EndOfRespins.ParamedEntered -= OnEndOfRespinsEntered;
            }

            base.Unsubscribe();
        }

        public void Handle(Slot218Events.JackpotEvent message)
        {
            Log.Info($"jackpot {message.Jackpot} x{message.Multiplier}: {message.WinAmount}");
            // Releasing at once lets whatever awaits the event go on without any popup being
            // shown.
            message.Release();
        }

        public void Handle(Slot218Events.JackpotPostponedFreeSpins message)
        {
            Log.Info($"{message.FreeSpinsCount} free spins after the re-spins");
            message.Release();
        }

        public override void Dispose()
        {
            _tetrisController.Dispose();
            base.Dispose();
        }

        private void OnBeginRespinsEntered(SpinResponse current, SpinResponse previous)
        {
            _respinsAnimator.PlayRespinStart();
            RunAsync(StartRespinsAsync(current));
        }

        private void OnRespinsRecoveryEntered(SpinResponse current, SpinResponse previous)
        {
            // A recovery skips PlayRespinStart and goes straight to rebuilding the field.
            RunAsync(StartRespinsAsync(current));
        }

        private void OnRespinStopped()
        {
            // The Finished event passes no response, so this reads the one the Stop state holds.
            RunAsync(DropEggsAsync(_stateMachine.Stop.CurrentResponse));
        }

        private void OnEndOfRespinsEntered(SpinResponse current, SpinResponse previous)
        {
            RunAsync(EndRespinsAsync(current));
        }

        private async Task StartRespinsAsync(SpinResponse response)
        {
            _respinsAnimator.ShowRespins(response.ReSpinCount);
            _respinsAnimator.SwitchBackground();
            // The field is set up with the view and the current egg progress before
            // UpdateGameFieldAsync drops the view's eggs into it; SetBalance(0) starts the
            // re-spins' balance at zero.
            _tetrisController.InitGameField(ToReadOnly(response.ViewReels), _responseProvider.Current.Progress);
            _tetrisController.SetBalance(0);
            await _tetrisController.UpdateGameFieldAsync(ToReadOnly(response.ViewReels));
        }

        private async Task DropEggsAsync(SpinResponse response)
        {
            // The counter is updated before the eggs drop, so it already shows this response's
            // count while they fall.
            await _respinsAnimator.SetRespinsCountAsync(response.ReSpinCount);
            await _tetrisController.UpdateGameFieldAsync(ToReadOnly(response.ViewReels));
        }

        private async Task EndRespinsAsync(SpinResponse response)
        {
            // The last response's eggs drop first, and only after that does the scene hide and the
            // field get cleared.
            await DropEggsAsync(response);
            _respinsAnimator.HideRespins();
            _tetrisController.Clear();
        }

        private static IReadOnlyList<IReadOnlyList<int>> ToReadOnly(List<List<int>> viewReels)
        {
            // A null view gives an empty list; each reel is the same List<int>, cast rather than
            // copied.
            return (viewReels ?? new List<List<int>>()).Select(reel => (IReadOnlyList<int>)reel).ToList();
        }

        private static async void RunAsync(Task task)
        {
            // This is async void so the state machine's synchronous events can start the work;
            // awaiting here catches its failures. A cancellation ends quietly, and any other
            // exception logs only its message.
            try
            {
                await task;
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Log.Error($"the re-spins' field failed: {ex.Message}");
            }
        }
    }
}
#pragma warning restore 618
