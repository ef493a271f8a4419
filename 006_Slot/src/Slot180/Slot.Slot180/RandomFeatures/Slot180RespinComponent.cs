/*
 * Shows the respin popup when a respin random feature fires, deferring it until a bonus ends. A
 * flag is set if the trigger arrives during a bonus spin, or if bonus recovery starts with respins
 * left. The popup is then shown once on the next BonusFinished or BonusCanceled event. Entering
 * the end-of-respins state announces that a popup has closed.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Components.RandomFeature;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Slot;

namespace TelmeRia.Slot.Slot.Slot180.RandomFeatures
{
    internal class Slot180RespinComponent : RandomFeatureComponentBase,
        IListener<SlotEvents.BonusFinished>, IListener<SlotEvents.BonusCanceled>
    {
        public Slot180RespinComponent()
            : base(Slots.Common.API.Model.Machine.RandomFeatureType.RESPIN)
        {
        }

        private bool _isPostBonusPopup;
        private IRespinsStateMachine<SpinResponse> _stateMachine;

        protected override IGameStateMachine<SpinResponse> GetStateMachineInternal()
        {
            // Caches the respins state machine. Subscribe and Unsubscribe dereference
            // _stateMachine, so this must have run before them.
            return _stateMachine = ((GameEnvironment)MachineEnvironment).GetGameStateMachine<IRespinsStateMachine<SpinResponse>>();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.EventAggregator.AddListener(this);
            _stateMachine.BonusRecovery.ParamedEntering += OnEnteringBonusRecovery;
            _stateMachine.EndOfRespins.Entering += OnEndOfRespinsEntered;
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            _stateMachine.BonusRecovery.ParamedEntering -= OnEnteringBonusRecovery;
            _stateMachine.EndOfRespins.Entering -= OnEndOfRespinsEntered;
            base.Unsubscribe();
        }

        private void OnEndOfRespinsEntered()
        {
            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsClosed>();
        }

        private void OnEnteringBonusRecovery(SpinResponse current, SpinResponse previous)
        {
            if (current.ReSpinCount > 0)
            {
                _isPostBonusPopup = true;
            }
        }

        /// <summary>
        /// During a bonus spin the popup is only deferred, and the returned task completes at once.
        /// </summary>
        public override async Task TriggerAsync()
        {
            if (GameStateMachine.Stop.CurrentResponse.IsBonus)
            {
                _isPostBonusPopup = true;
                return;
            }
            await ShowRespinPopupAsync();
        }

        private Task ShowRespinPopupAsync()
        {
            var awaiter = new Awaiter();
            // Holding a reference while the Start event is sent lets listeners add their own
            // before the release, so the task completes only after all of them release.
            awaiter.AddRef();
            MachineEnvironment.EventAggregator.SendMessage(new TelmeRia.Core.EventArgs.ReSpins.Start(awaiter, 0, 0));
            awaiter.Release();
            return awaiter.Task;
        }

        public void Handle(SlotEvents.BonusFinished message)
        {
            ShowPostBonusPopup();
        }

        public void Handle(SlotEvents.BonusCanceled message)
        {
            ShowPostBonusPopup();
        }

        private void ShowPostBonusPopup()
        {
            if (!_isPostBonusPopup)
                return;
            // Cleared before showing so a second finish or cancel event does not show the popup
            // again; the popup task is not awaited.
            _isPostBonusPopup = false;
            ShowRespinPopupAsync();
        }
    }
}
