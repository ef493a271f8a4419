using System;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.EnvironmentComponents;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Event = Monosyne.Events.Event;

namespace TelmeRia.Slot.Components.ProgressPanel
{
    /// <summary>
    /// Drives a progress panel in the slot: after each spin (it is a runner component) the panel takes the spin's
    /// progressive state; a full panel runs its bonus game and adds the prize to the spin's win. A bonus that the
    /// slot was left in (a scatter of one of the bonus' minigames) runs again when the slot starts.
    /// </summary>
    internal abstract class ProgressPanelComponent<TPanel, TBonus> : EnvironmentComponent, IRunnerComponent
        where TPanel : IProgressPanel
        where TBonus : ISlotBonus
    {
        protected readonly TPanel _progressPanel;
        protected readonly TBonus _progressBonus;

        /// <summary>The panel's tooltip (shown when the slot goes idle the first time), if the slot has one.</summary>
        protected ControlNode _tooltip;

        /// <summary>True while the bonus the slot was left in runs again.</summary>
        protected bool _isRestoredBonus;

        private int? _progressiveId;

#pragma warning disable CS0618 // the progress panels of the older slots read the spin result and the state machine of the component
        /// <summary>The progressive state of the panel in the last spin result: the one of <see cref="WithId"/>, else the first.</summary>
        protected virtual ProgressiveState ProgressiveState
        {
            get
            {
                var states = SpinResult.progressiveStates;
                if (states == null)
                {
                    return null;
                }

                return _progressiveId.HasValue
                    ? states.FirstOrDefault(state => state.id == _progressiveId.Value)
                    : states.FirstOrDefault();
            }
        }

        /// <summary>The slot was left in a scatter that starts the panel's bonus game.</summary>
        protected bool IsRestoreProgressBonus => SpinResult.scatter && _progressBonus.BonusIds.Contains(SpinResult.minigameId);

        protected ProgressPanelComponent(TPanel progressPanel, TBonus progressBonus)
        {
            _progressPanel = progressPanel;
            _progressBonus = progressBonus;
        }

        /// <summary>The id of the progressive state that the panel shows.</summary>
        public ProgressPanelComponent<TPanel, TBonus> WithId(int progressiveId)
        {
            _progressiveId = progressiveId;
            return this;
        }

        public override void Initialize()
        {
            _progressPanel.Initialize(ProgressiveState, MachineEnvironment);
            _progressBonus.InitializeData(MachineEnvironment);
        }

        public override void Subscribe()
        {
            GameStateMachine.InitToIdle.Triggered += OnInitToIdle;
            GameStateMachine.MakeRequest.Entering += OnMakeRequest;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitToIdle.Triggered -= OnInitToIdle;
                GameStateMachine.MakeRequest.Entering -= OnMakeRequest;
            }
        }

        public override void Deinitialize()
        {
            _progressBonus.UnloadBonus();
        }

        public override void OnSlotStarted()
        {
            SlotStarted();
        }

        /// <summary>After the spin: the panel takes the spin's progress, a full panel runs the bonus, the win is sent.</summary>
        public virtual async void Run(Awaiter<bool> awaiter)
        {
            awaiter.AddRef();
            try
            {
                var progressiveDto = ProgressiveState;
                var progressResult = await _progressPanel.UpdateProgressAsync(SpinResult, progressiveDto);
                await ProgressBonus(progressResult, progressiveDto);
                SendWinMessage();
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                awaiter.Release();
            }
        }

        protected virtual async Task ProgressBonus(ProgressResult progressResult, ProgressiveState progressiveDto)
        {
            if (progressResult.IsBonus)
            {
                ProcessBonusResult(await _progressBonus.Run(SpinResult));
            }
        }

        /// <summary>The bonus game is over: the panel starts again from zero and its prize joins the spin's win.</summary>
        protected virtual void ProcessBonusResult(ProgressBonusResult result)
        {
            if (!_isRestoredBonus)
            {
                _progressPanel.Reset(ProgressiveState.progressiveSize);
            }

            CurrentResponse.WinAmount += result.ProgressivePrize;
        }

        protected virtual void SendWinMessage()
        {
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(CurrentResponse.WinAmount, CurrentResponse.FreeSpinsAmount));
        }

        /// <summary>The slot has started: the bonus game it was left in runs, then the state machine goes on.</summary>
        protected virtual async void SlotStarted()
        {
            if (!IsRestoreProgressBonus)
            {
                return;
            }

            _isRestoredBonus = true;
            try
            {
                ProcessBonusResult(await _progressBonus.Run(SpinResult));
            }
            catch (OperationCanceledException)
            {
            }

            _isRestoredBonus = false;
            SendWinMessage();
            GameStateMachine.Resume();
        }
#pragma warning restore CS0618

        /// <summary>The slot goes idle the first time: the tooltip shows.</summary>
        protected virtual void OnInitToIdle(Event e)
        {
            _tooltip?.PostStateMachineEvent("show");
        }

        /// <summary>A spin is asked for: the tooltip hides.</summary>
        protected virtual void OnMakeRequest()
        {
            _tooltip?.PostStateMachineEvent("default");
        }
    }

    /// <summary>A progress panel component whose bonus is any <see cref="ISlotBonus"/>.</summary>
    internal abstract class ProgressPanelComponent<TPanel> : ProgressPanelComponent<TPanel, ISlotBonus>
        where TPanel : IProgressPanel
    {
        protected ProgressPanelComponent(TPanel progressPanel, ISlotBonus progressBonus) : base(progressPanel, progressBonus)
        {
        }
    }
}
