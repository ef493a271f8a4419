/*
 * Displays one progressive's steps on the "flower" node and switches the node on or off depending
 * on whether the bet's feature value reaches a threshold. Initialize finds the nodes, draws the
 * start response's progress, reads the threshold from the second denomination feature and sets
 * on/off. Run redraws from each current response. Bet changes and leaving end-of-free-spins
 * re-evaluate on/off. The scatter selector also reads IsFeatureActive to choose free-spin modes.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Slot.Helpers;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using ControlNodeExt = Monosyne.Ext.ControlNodeExtensions;
using BetEvents = TelmeRia.Slot.Events.BetEvents;

namespace TelmeRia.Slot.Slot.Slot205
{
    internal class Slot205ProgressiveComponent : ListenerSlotComponent, IRunnerComponent,
        IListener<BetEvents.BetChanged>, ISwitchableFeature
    {
        private readonly int _progressiveId;
        /// <summary>
        /// -1 means no earlier progress, so the first draw never marks a "win" step.
        /// </summary>
        private int _currentProgress = -1;
        private int _progressSize;
        private int _prevProgress;
        private long _betForProgressValue;
        private ControlNode _progressHolder;
        private IList<ControlNode> _progressSteps;

        /// <summary>
        /// Inside Initialize, ShowProgress runs before ProcessServerResponse, so that first check
        /// compares against a threshold of 0.
        /// </summary>
        public bool IsFeatureActive => MachineEnvironment.BetManager.FeatureValue >= _betForProgressValue;

        public Slot205ProgressiveComponent(int progressiveId)
        {
            _progressiveId = progressiveId;
        }

        public override void Initialize()
        {
            base.Initialize();
            _progressHolder = MachineEnvironment.SlotScene.FindById<ControlNode>("flower");
            _progressSteps = _progressHolder.FindAllByPattern<ControlNode>("step_{0}", 1);
           
            ParseProgressState(StartGameResponse);
            ProcessServerResponse(StartGameResponse);
            StateSwitch();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.EndOfFreeSpins.Exited += StateSwitch;

        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.EndOfFreeSpins.Exited -= StateSwitch;
            }
            base.Unsubscribe();
        }
        private void ProcessServerResponse(SpinResponse statGameResponse)
        {
            var feature = statGameResponse.GetDenominationFeature();
            // At least two features are required, because index 1 supplies the threshold.
            // Otherwise Initialize throws.
            if (feature.Count <= 1)
            {
                throw new System.InvalidOperationException("The server did not provide features configuration!");
            }
            _betForProgressValue =
                (long)MachineEnvironment.BetManager.GetBetValue(feature[1]);
        }

        private void ParseProgressState(SpinResponse response)
        {
            if (response?.ProgressiveStates == null)
            {
                return;
            }

            var progresive = response
                .GetProgressiveStates()
                .Single(x => x.id == _progressiveId);
            _prevProgress = _currentProgress;
            _currentProgress = progresive.currentProgress;
            _progressSize = progresive.progressiveSize;
            ShowProgress(response);
        }

        private void ShowProgress(SpinResponse response)
        {
            // Progress back at 0 during free spins, with the feature active and minor progress 0,
            // holds every step except the last in "static".
            var wait = _currentProgress == 0 &&
                       response.FreeSpins.Count > 0 &&
                       IsFeatureActive &&
                       response.GetProgressValue(Slot205Constants.MinorProgressiveId) == 0;
            for (int i = 0; i < _progressSize; i++)
            {
                // For example, with previous 2, current 3 and size 5, steps 0 and 1 are static,
                // step 2 is win, and steps 3 and 4 are default.
                string state = i < _currentProgress ? "static" : "default";
                if (i == _prevProgress && _currentProgress > _prevProgress && _prevProgress >= 0)
                {
                    state = "win";
                }

                if (wait && i < _progressSize - 1)
                {
                    state = "static";
                }

                _progressSteps[i].PostStateMachineEvent(state);
            }
        }
        
        private void StateSwitch()
        {
            _progressHolder.PostStateMachineEvent(IsFeatureActive ? "on" : "off");
        }

        /// <summary>
        /// The awaiter is never completed or read here.
        /// </summary>
        public void Run(Core.Awaiter<bool> awaiter)
        {
            ParseProgressState(CurrentResponse);
        }

        public void Handle(BetEvents.BetChanged message)
        {
            StateSwitch();
        }
    }
}
