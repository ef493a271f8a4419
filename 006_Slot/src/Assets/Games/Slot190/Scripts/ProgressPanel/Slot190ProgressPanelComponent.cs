/*
 * Connects the Slot190 progress panel to machine events and the current spin response. The active
 * progressive state is picked from the response by mapped id and stopped flag. The handlers lock
 * or unlock the panel, or switch it to a new level after a progressive bonus. The progress bonus
 * step only clears IsBonus, and the win this component adds is an average-bet multiplier prize
 * from the active state's checkpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Events;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs;
using FreeSpins = TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Shared.Slot.Components.LockItLink.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using Slots.Common;
using TelmeRia.Shared.Slot.Events;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot190.ProgressPanel
{
    internal class Slot190ProgressPanelComponent :
        ProgressPanelComponent<Slot190ProgressPanel, ISlotBonus>,
        IListener<LockItLinkEvents.Start>,
        IListener<LockItLinkEvents.End>,
        IListener<FreeSpins.Start>,
        IListener<FreeSpins.End>,
        IListener<FreeSpins.Recovery>,
        IListener<SlotEvents.ProgressiveBonusFinished>
    {
        private readonly IDictionary<int, int> _stateIdToLevel;

        public Slot190ProgressPanelComponent(Slot190ProgressPanel panel, IDictionary<int, int> stateIdToLevel) :
            base(panel, new NullSlotBonus {BonusIds = new List<int>()})
        {
            _stateIdToLevel = stateIdToLevel;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The listener is added after the base subscription, and Unsubscribe undoes the two
            // steps in reverse order.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }


        protected override void OnInitToIdle(Event e)
        {
        }


        protected override Task ProgressBonus(ProgressResult progressResult, ProgressiveState progressiveDto)
        {
            // This clears IsBonus and completes at once, so no bonus sequence starts from here.
            progressResult.IsBonus = false;
            return Task.CompletedTask;
        }

        protected override void SendWinMessage()
        {
            // The ?. yields null when checkpoints is null, so a missing list and a missing prize
            // both return without sending a message.
            ProgressiveCheckpoint agbProgressiveCheckpoint = ProgressiveState
                .checkpoints
                ?.FirstOrDefault(i => i.winType == "COLLECT_AVG_BET_MULTIPLIER_PRIZE");
            if (agbProgressiveCheckpoint == null)
            {
                return;
            }

            // The cast to long truncates the product. For example, averageBet 150 and value 2.5
            // add 375 to the win.
            CurrentResponse.WinAmount += (long) (agbProgressiveCheckpoint.averageBet *
                                                 agbProgressiveCheckpoint.ValueAsDouble());
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(CurrentResponse.WinAmount,
                CurrentResponse.FreeSpinsAmount));
        }

        /// <summary>
        /// When there is no current response, this falls back to the restart-game spin response.
        /// First throws if no state has a mapped id and is also not stopped.
        /// </summary>
        protected override ProgressiveState ProgressiveState => (CurrentResponse ?? MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse)
            .ProgressiveStates.Cast<ProgressiveState>().First(state => _stateIdToLevel.ContainsKey(state.id) && !state.stopped);

        public void Handle(LockItLinkEvents.Start message)
        {
            _progressPanel.SetLock(true);
        }

        public void Handle(LockItLinkEvents.End message)
        {
            _progressPanel.SetLock(false);
        }

        /// <summary>
        /// This is async void, so the sender does not wait, and the lock changes only after the
        /// message's awaiter completes.
        /// </summary>
        public async void Handle(FreeSpins.Start message)
        {
            await message.Awaiter.Task;
            _progressPanel.SetLock(true);
        }

        public async void Handle(FreeSpins.End message)
        {
            await message.Awaiter.Task;
            _progressPanel.SetLock(false);
        }

        public void Handle(FreeSpins.Recovery message)
        {
            _progressPanel.SetLock(true);
        }

        public void Handle(SlotEvents.ProgressiveBonusFinished message)
        {
            // The states must be replaced before ChangeLevel, because the ProgressiveState getter
            // reads them from CurrentResponse to pick the new active state.
            CurrentResponse.ProgressiveStates = message.StartGame.SpinResponse.GetProgressiveStates().ToList();
            _progressPanel.ChangeLevel(ProgressiveState);
            // The panel stays locked only while the new response has the STACKED_ICONS feature.
            _progressPanel.SetLock(CurrentResponse.IsFeatureExists("STACKED_ICONS"));
        }
    }
}
