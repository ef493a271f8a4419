/*
 * Decides from the first InitGame response whether the start popup may appear, then shows it once,
 * when the machine first goes from init to idle. Each handler removes itself on its first call, so
 * the decision is stored once in _isEnabled and read once. ShowPopup announces the popup with an
 * awaiter holding one reference, shows it through the controller built in Initialize, and drops
 * that reference in finally.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.StartSlot.V3;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using Monosyne.Events;

namespace TelmeRia.Slot.SlotCommon
{
    /// <summary>
    /// Shows the machine's start popup, playing the given state, when the machine first comes to idle (if the start
    /// response allows it). Listeners hear SlotEvents.StartSlotPopup; its awaiter is released when the popup is closed.
    /// </summary>
    public class StartSlotPopupComponent : SlotComponent
    {
        private readonly string _animation;
        private SlotPopupController _slotPopupController;
        /// <summary>
        /// Set only by the first InitGame entering; it stays false if that event never fires, so no
        /// popup appears.
        /// </summary>
        private bool _isEnabled;

        public StartSlotPopupComponent(string animation = "default")
        {
            _animation = animation;
        }

        public override void Initialize()
        {
            base.Initialize();
            _slotPopupController = new SlotPopupController(MachineEnvironment.EventAggregator);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntering += OnInitGameEntering;
            GameStateMachine.InitToIdle.Triggered += OnInitToIdleTriggered;
        }

        public override void Unsubscribe()
        {
            // Removing a handler that has already removed itself leaves the event unchanged.
            GameStateMachine.InitGame.ParamedEntering -= OnInitGameEntering;
            GameStateMachine.InitToIdle.Triggered -= OnInitToIdleTriggered;
            base.Unsubscribe();
        }

        /// <summary>
        /// True only for a plain start, for example not bonus, not scatter, FreeSpins null or empty
        /// and ReSpinCount 0; any one of these failing turns the popup off.
        /// </summary>
        protected virtual bool IsEnable(SpinResponse current)
        {
            return !current.IsBonus && !current.IsScatter && (current.FreeSpins == null || current.FreeSpins.Count == 0) && current.ReSpinCount == 0;
        }

        /// <summary>
        /// Hook for subclasses; it runs after showing has started but before the show task is
        /// awaited.
        /// </summary>
        protected virtual void AfterShowPopup()
        {
        }

        protected async Task ShowPopup(bool isFirstStart, string animation)
        {
            var awaiter = new Awaiter();
            awaiter.AddRef();
            // The message goes out before the popup is created, so listeners hear of it even when
            // creation is then cancelled.
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.StartSlotPopup(awaiter, animation, isFirstStart));
            try
            {
                var popup = await MachineEnvironment.SlotUiControlFactory.CreateAndInitializeAsync<StartSlotPopup>(MachineEnvironment.CancellationTokenSource.Token);
                popup.Init(animation);
                // The show task is kept rather than awaited at once, so AfterShowPopup runs before
                // the popup closes.
                var showing = _slotPopupController.ShowAsyncV3(popup);
                AfterShowPopup();
                await showing;
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Runs on completion, on cancellation and on any other exception, so this
                // reference is always released.
                awaiter.Release();
            }
        }

        private void OnInitGameEntering(SpinResponse current, SpinResponse previous)
        {
            GameStateMachine.InitGame.ParamedEntering -= OnInitGameEntering;
            _isEnabled = IsEnable(current);
        }

        private async void OnInitToIdleTriggered(Event e)
        {
            // Unsubscribed before the check, so the popup can appear at most once, even when it is
            // disabled.
            GameStateMachine.InitToIdle.Triggered -= OnInitToIdleTriggered;
            if (_isEnabled)
            {
                await ShowPopup(true, _animation);
            }
        }
    }
}
