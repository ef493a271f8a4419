/*
 * Binds the Slot184 progress panel to the game lifecycle. It picks the progressive states for the
 * current game stage from the spin result and passes them to the panel on Initialize and Run.
 * Subscribe listens for skip and progressive-bonus-finished messages and switches the panel
 * background each time the state machine enters the request state; Unsubscribe undoes both. WithId
 * must supply the per-stage id lists before Initialize or Run, because ProgressiveStates indexes
 * that list by game stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Events;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using SkipEvents = TelmeRia.Slot.Events.SkipEvents;

namespace TelmeRia.Slot.Slot.Slot184.Progressive
{
    internal class Slot184ProgressPanelComponent : ProgressPanelComponent<Slot184ProgressPanel>,
        IListener<SlotEvents.ProgressiveBonusFinished>,
        IListener<SkipEvents.Triggered>
    {
        
        private readonly IProgressPanelView _panelView;

        protected override ProgressiveState ProgressiveState { get; }
        /// <summary>
        /// Indexes the id lists by SpinResult.gameStage, then maps each id, in order, to the first
        /// spin-result state with that id; an id with no match gives a null entry.
        /// </summary>
        protected virtual List<ProgressiveState> ProgressiveStates => _progressIds[SpinResult.gameStage]
            .Select(t => SpinResult.progressiveStates.Find(x => x.id == t))
            .ToList();

        private bool _isPanelLocked;
        private List<List<int>> _progressIds = new List<List<int>>();

        public Slot184ProgressPanelComponent(Slot184ProgressPanel progressPanel, IProgressPanelView view) : base(progressPanel, new NullSlotBonus())
        {
            _panelView = view;
        }

        public Slot184ProgressPanelComponent WithId(List<List<int>> ids)
        {
            _progressIds = ids;
            return this;
        }
        
        public override void Subscribe()
        {
            GameStateMachine.MakeRequest.Entering += OnMakeRequestEntering;
            
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Entering -= OnMakeRequestEntering;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            _progressPanel.Initialize(ProgressiveStates, MachineEnvironment, SpinResult);
        }

        /// <summary>
        /// Holds a reference on the awaiter while the panel runs, releases it, and then announces
        /// the spin's win amount and free-spin count.
        /// </summary>
        public override async void Run(Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            // Builds new state objects that carry only progress, prize pool and size, so the panel
            // works on copies and not on the spin result's own states; ids are not carried over.
            var localProgrssiveStates = ProgressiveStates.Select(t => new ProgressiveState
            {
                currentProgress = t.currentProgress,
                coinsPrizePool = t.coinsPrizePool,
                progressiveSize = t.progressiveSize,
            }).ToList();
            
            try
            {
                // A cancelled run is swallowed, so the awaiter is still released and the Win event
                // is still sent.
                await _progressPanel.Run(SpinResult, localProgrssiveStates);
            }
            catch (OperationCanceledException)
            {
            }

            awaiter.Release();
            MachineEnvironment.EventAggregator.SendMessageAsync(new SlotEvents.Win(SpinResult.winAmount, SpinResult.freeSpinsAmount));
        }

        public void Handle(SlotEvents.ProgressiveBonusFinished message)
        {
            // Takes the first state in the bonus response whose id is in the stage-0 id list, then
            // resets the panel and view to that state's size, progress and prize pool.
            var progressiveInfo = message.StartGame.SpinResponse.GetProgressiveStates()
                .FirstOrDefault(x => _progressIds[0].Contains(x.id));

            _progressPanel.Reset(progressiveInfo.progressiveSize);
            _panelView.InitProgress(progressiveInfo.currentProgress, progressiveInfo.progressiveSize,
                progressiveInfo.coinsPrizePool);

        }

        public void Handle(SkipEvents.Triggered message)
        {
            _progressPanel.SkipAnimation();
        }

        private void OnMakeRequestEntering()
        {
            _progressPanel.ChangeBackground(SpinResult.gameStage);
        }

        protected override void SlotStarted()
        {
        }
    }
}
