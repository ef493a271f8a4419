/*
 * Rewrites view reels before a spin request whenever the previous response was in one of the
 * TallWildsFreeSpinIds modes. Any reel made up entirely of icon 12 becomes all icon 11. Both the
 * engine-0 sub view reels and the current response's view reels are changed in place.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot231
{
    public class Slot231ResponseCorrector : EnvironmentComponent
    {
        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.ParamedEntered += MakeRequestParamedEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.ParamedEntered -= MakeRequestParamedEntered;
            }
            
            base.Unsubscribe();
        }

        private void MakeRequestParamedEntered(SpinResponse current, SpinResponse? previous)
        {
            // A null previous response counts as mode 0.
            if (Slot231Constants.TallWildsFreeSpinIds.Contains(previous?.freeSpinModeId ?? 0))
            {
                // The cast throws unless MachineEnvironment is a MultiEngineMachineEnvironment.
                var multiEngineMachineEnvironment = (MultiEngineMachineEnvironment)MachineEnvironment;
                // Both copies are rewritten so that the engine-0 reels and the response agree.
                SetTallWilds(multiEngineMachineEnvironment.MultiResponseHolder.SubViewReels[0]);
                SetTallWilds(MachineEnvironment.ResponseWrapper.CurrentResponse.ViewReels);
            }
        }

        /// <summary>
        /// For each reel, only a fully uniform column is rewritten: [12,12,12] becomes [11,11,11],
        /// while [12,5,12] is left as it is. An empty reel passes All but has no cells to change.
        /// </summary>
        private void SetTallWilds(List<List<int>> viewReels)
        {
            for (int i = 0; i < viewReels.Count; i++)
            {
                if (viewReels[i].All(x => x == 12))
                {
                    for (int j = 0; j < viewReels[i].Count; j++)
                    {
                        viewReels[i][j] = 11;
                    }
                }
            }
        }
    }
}
