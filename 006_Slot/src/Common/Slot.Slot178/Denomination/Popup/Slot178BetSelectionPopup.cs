/*
 * A Slot125 bet selection popup that highlights the bet used in the last spin. PostInitialize
 * records that bet id, and FindAndSetCurrentDenomination later loops the idle animation of the
 * matching bet.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot125.Popups;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;

namespace TelmeRia.Slot.Slot.Slot178.Denomination.Popup
{
    internal class Slot178BetSelectionPopup : Slot125BetSelectionPopup
    {
        private int _currentBetId;



        public Slot178BetSelectionPopup(ControlNode node)
            : base(node)
        {
        }

        public override void PostInitialize(MachineEnvironment machineEnvironment, 
                                            Dictionary<int, List<List<int>>> payTables, 
                                            IList<int> betIds,
                                            bool showIdleAnimation)
        {
            // The bet id is read before the base call, and FindAndSetCurrentDenomination matches
            // against it.
            _currentBetId = machineEnvironment.ResponseWrapper.GameResponse.lastSpinResult.bet.id;
            
            base.PostInitialize(machineEnvironment,payTables,betIds,showIdleAnimation);
        }

        protected override int IdCorrection => 0;

        protected override void FindAndSetCurrentDenomination()
        {
            // If no bet has the last-spin id, the last bet is used. An empty _bets list makes
            // Last() throw.
            var current = _bets.FirstOrDefault(b => b.BetId == _currentBetId) ?? _bets.Last();
            // RepeatInterval keeps the idle animation looping until the activator is stopped.
            _actionActivator.Action = new RepeatInterval(current.IdleAnimation);
            _actionActivator.Start();
        }

       
    }
}
