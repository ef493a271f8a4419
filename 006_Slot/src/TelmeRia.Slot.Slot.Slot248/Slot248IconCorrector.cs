/*
 * Rewrites the reels of each spin response before they are shown. Any reel made entirely of the
 * tall scatter icon is replaced. The first time a reel index is seen since the last respin
 * trigger, it becomes a column of scatter icons (on the trigger) or omela icons, with one random
 * cell set to scatter. The index is remembered and reported in a SocksOnReels message. Later spins
 * turn that reel into all sock static icons. Both the engine-0 sub view and the main view pass
 * through here, sharing the remembered indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot248
{
    public class Slot248IconCorrector : SlotComponent
    {
        private readonly Random _random = new Random();
        
        /// <summary>
        /// Keyed by reel index. It persists across spins and is cleared only on a triggering
        /// response. Only the keys are read here.
        /// </summary>
        private readonly Dictionary<int, List<int>> _fakedReels = new Dictionary<int, List<int>>();
        /// <summary>
        /// Cleared at the start of every response, so it lists only the reels newly replaced by
        /// this response.
        /// </summary>
        private readonly List<int> _reelsWithSock = new List<int>();
        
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
        
        private void MakeRequestParamedEntered(SpinResponse current, SpinResponse previous)
        {
            _reelsWithSock.Clear();
            // True only on the response where the respin count leaves zero, e.g. previous 0 and
            // current 3; a later respin, 3 to 2, gives false.
            bool triggering = previous.ReSpinCount == 0 && current.ReSpinCount > 0;
            // The sub view is corrected first. On a triggering response each call clears
            // _fakedReels, so only the entries added by the second call remain.
            CorrectReels(triggering, ((MultiEngineMachineEnvironment)MachineEnvironment).MultiResponseHolder.SubViewReels[0]);
            CorrectReels(triggering, current.ViewReels);
            
            if(_reelsWithSock.Any())
            {
                MachineEnvironment.EventAggregator.SendMessage(new Slot248Events.SocksOnReels(_reelsWithSock.Distinct().ToList()));
            }
        }
        
        private void CorrectReels(bool isTriggering, List<List<int>> viewReels)
        {
            // Template column as tall as reel 0: with 3 rows, triggering gives [1,1,1] and
            // otherwise [13,13,13].
            List<int> clonedStaticSockReel = Enumerable.Repeat(isTriggering 
                ? Slot248Constants.ScatterIconId 
                : Slot248Constants.OmelaIconId, viewReels[0].Count).ToList();
            
            if (isTriggering)
            {
                _fakedReels.Clear();
            }
            
            for (int reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                // Only a reel filled top to bottom with id 12 qualifies; one other icon leaves the
                // reel untouched.
                if (viewReels[reelIndex].TrueForAll(x => x == Slot248Constants.TallScatterIconId))
                {
                    if (_fakedReels.ContainsKey(reelIndex))
                    {
                        // A reel already remembered gets all sock static icons and is not reported
                        // again.
                        viewReels[reelIndex] = new List<int>(Enumerable.Repeat(Slot248Constants.SockStaticIconId, 
                            viewReels[0].Count));
                    }
                    else
                    {
                        _fakedReels.Add(reelIndex, new List<int>(clonedStaticSockReel));
                        viewReels[reelIndex] = new List<int>(clonedStaticSockReel);
                        // Random.Next(3) yields row 0, 1 or 2; with 1 a non-triggering reel
                        // becomes [13,1,13].
                        viewReels[reelIndex][_random.Next(viewReels[0].Count)] = Slot248Constants.ScatterIconId;
                        // The same index can be added by both calls; the Distinct before sending
                        // removes duplicates.
                        _reelsWithSock.Add(reelIndex);
                    }
                }
            }
        }
        
    }
}
