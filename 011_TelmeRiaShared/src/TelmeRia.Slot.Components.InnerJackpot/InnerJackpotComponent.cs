/*
 * Shows jackpot amounts on an InnerJackpotPanel from the server's progressive states and the total
 * bet. Initialize hooks two state-machine states, takes the bet manager and builds the panel. On
 * InitGame, handled once, it restores prize pools and multipliers from the response. On each
 * MakeRequest entry it refreshes prize pools, and BetChanged messages update the total bet.
 * Progressive states are used only when their count equals the panel's jackpot count.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Events.BetEvents;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.InnerJackpot
{
    internal class InnerJackpotComponent : ListenerSlotComponent, IListener<BetChanged>
    {
        protected readonly int _jackpotsCount;
        protected readonly List<string> _jackpotNames;

        private GameFeatureManager _betManager;

        public InnerJackpotPanel Panel { get; protected set; }

        public InnerJackpotComponent(int jackpotsCount, List<string> jackpotNames)
        {
            _jackpotNames = jackpotNames;
            _jackpotsCount = jackpotsCount;
        }

        public override void Initialize()
        {
            GameStateMachine.InitGame.ParamedEntered += InitGameOnParamedEntered;
            GameStateMachine.MakeRequest.ParamedEntered += MakeRequestOnParamedEntered;
            _betManager = MachineEnvironment.BetManager;
            InitializeJackpotPanel();
        }

        protected virtual void InitializeJackpotPanel()
        {
            Panel = new InnerJackpotPanel(MachineEnvironment.SlotScene, MachineEnvironment.CancellationTokenSource, _jackpotsCount, _jackpotNames);
            Panel.Initialize();
        }

        private void MakeRequestOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            // Reads the Stop state's CurrentResponse rather than the responses passed to this
            // handler.
            UpdatePrizePools(GameStateMachine.Stop.CurrentResponse);
        }

        private void InitGameOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            // The handler removes itself, so restoring from the init response happens only on the
            // first InitGame entry.
            GameStateMachine.InitGame.ParamedEntered -= InitGameOnParamedEntered;
            UpdateRestoredJackpot(current);
        }

        public virtual void Handle(BetChanged message)
        {
            Panel.SetTotalBet(message.TotalBet);
        }

        private void UpdatePrizePools(SpinResponse current)
        {
            var progressiveStates = GetProgressiveStates(current);
            if (progressiveStates != null)
            {
                Panel.SetPrizePools((progressiveStates.Select(x => (long)x.coinsPrizePool)).ToArray());
            }
        }

        protected virtual List<ProgressiveState> GetProgressiveStates(SpinResponse current)
        {
            // A null response gives null. A ProgressiveStates collection that is not a List makes
            // the cast throw InvalidCastException.
            var progressiveStates = (List<ProgressiveState>)current?.ProgressiveStates;
            // A count mismatch returns null, and both callers then skip their panel update.
            if (progressiveStates == null || progressiveStates.Count != Panel.JackpotCount)
            {
                return null;
            }

            return progressiveStates;
        }
        
        private void UpdateRestoredJackpot(SpinResponse current)
        {
            var progressiveStates = GetProgressiveStates(current);
            if (progressiveStates == null)
            {
                return;
            }

            var totalBet = _betManager.TotalFeatureValue;
            var prizePools = (progressiveStates.Select(x => (long)x.coinsPrizePool)).ToArray();
            // For each state, the first checkpoint with this win type supplies the multiplier,
            // truncated to int (5.0 becomes 5). First throws if a state has no such checkpoint.
            var multipliers = (progressiveStates.Select(x => x.checkpoints.First(
                y =>
                    y.winType == "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE")).Select(x => (int)x.ValueAsDouble())).ToArray();
            Panel.SetMultipliers(multipliers, totalBet, prizePools);
        }

        /// <summary>
        /// Only the MakeRequest handler is removed here; the InitGame handler removes itself when
        /// it runs.
        /// </summary>
        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= MakeRequestOnParamedEntered;
            }
            base.Unsubscribe();
        }
    }
}
