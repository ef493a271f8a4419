/*
 * Runs the jackpot on top of the shared multi-engine jackpot base. It treats the jackpot as active
 * in every free-spin mode, locks the slot when the reels stop with a won item, holds the win
 * sequence until a big video reports done, and unlocks after the popup. OnStop, entered through
 * the state machine's stop state, takes the lock. Handle(BigVideoDone) completes the task that Run
 * awaits, and ShowPopupAsync releases the lock that OnStop took. The touch area and the
 * SlotLock/SlotUnlock messages are the shared state, and they are toggled in pairs.
 */
namespace TelmeRia.Slot.Slot.Slot167.Jackpot {
    using TelmeRia.Core;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Panel.Item;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
    using TelmeRia.Slot.Slot.Slot141.Jackpot;
    using TelmeRia.Slot.Slot.Slot151.Jackpot;

    using Monosyne.Components;

    using Slots.Common;

    using System.Threading.Tasks;
    using System.Linq;

    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.States;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot;

    class Slot167JackpotComponent
        : Slot141MultiEngineJackpotComponent,
          IListener<Slot167Events.BigVideoDone>
    {

        private readonly ITouchAreaProvider _touchAreaProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        /// <summary>
        /// Completed and replaced on each BigVideoDone, so a finished task is not handed to the
        /// next win.
        /// </summary>
        private TaskCompletionSource<bool> _bigVideoWaitCompletionSource;



        public Slot167JackpotComponent
            (
             ITouchAreaProvider touchAreaProvider,
             IEventAggregator eventAggregator,
             IGameStateMachine<SpinResponse> stateMachine,
             IMultiIconsJackpotHelper helper,
             IEngineHelper engineHelper
            )
            : base(new Slot167JackpotConfig(), helper, engineHelper)
        {
            _touchAreaProvider = touchAreaProvider;
            _eventAggregator = eventAggregator;
            _stateMachine = stateMachine;
            _bigVideoWaitCompletionSource = new TaskCompletionSource<bool>();
            LandingCalculator = new Slot151LandingCalculator();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Hooked on the stop state's parameterised entry; Unsubscribe detaches it before the
            // base unsubscribes, mirroring this order.
            _stateMachine.GetStop().ParamedEntered += OnStop;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetStop().ParamedEntered -= OnStop;
            base.Unsubscribe();
        }

        private void OnStop(SpinResponse current, SpinResponse previous)
        {
            // Locks only when at least one jackpot item is won; otherwise input stays open.
            if (JackpotItems.Any(i => i.IsWin)) {
                LockSlot();
            }
        }

        protected override bool IsJackpotActive(int freeSpinModeId)
        {
            // The jackpot counts as active whatever the free-spin mode id.
            return true;
        }

        /// <summary>
        /// This override and the next two are empty and do not call the base, so panel visibility
        /// and free-spin start and end do nothing here.
        /// </summary>
        protected override void SwitchPanelVisibility(int freeSpinsModeId)
        {
        }

        protected override void StartFreeSpins(int freeSpinsModeId)
        {
        }

        protected override void EndFreeSpins(int freeSpinsModeId)
        {
        }

        protected override int GetIconsWinAnimationTime()
        {
            // The icon win animation lasts 1500 ms.
            return 1500;
        }

        public override async void Run(Awaiter<bool> awaiter)
        {
            // With a win, the base sequence starts only after BigVideoDone completes the current
            // task; without a win it starts at once.
            if (JackpotItems.Any(i => i.IsWin)) {
                await _bigVideoWaitCompletionSource.Task;
            }

            base.Run(awaiter);
        }

        protected override async Task ShowPopupAsync(JackpotPanelItem item)
        {
            await base.ShowPopupAsync(item);
            // Unlocks only after the base popup has finished, releasing the lock taken in OnStop.
            UnlockSlot();
        }

        protected override void ConfigurePopup(Slot141JackpotPopup popup, JackpotPanelItem item)
        {
            base.ConfigurePopup(popup, item);
            // Applies the won item's StateId to the popup after the base configuration.
            popup.SetState(item.StateId);
        }

        public void Handle(Slot167Events.BigVideoDone message)
        {
            _bigVideoWaitCompletionSource?.TrySetResult(true);
            // Arms a fresh source so the next win waits for the next video.
            _bigVideoWaitCompletionSource = new TaskCompletionSource<bool>();
        }

        private void LockSlot()
        {
            // Disables touch before sending SlotLock; UnlockSlot sends SlotUnlock first and then
            // re-enables touch.
            _touchAreaProvider.TouchArea.Active = false;
            _eventAggregator.SendMessageAsync<Slot167Events.SlotLock>();
        }

        private void UnlockSlot()
        {
            _eventAggregator.SendMessage<Slot167Events.SlotUnlock>();
            _touchAreaProvider.TouchArea.Active = true;
        }
    }
}
