/*
 * Maps reel indexes across several engines. Each engine's reel count comes from
 * MultiEngineSlotParams, taken in list order and laid end to end. Initialize must run before any
 * mapping call, because it is the only place that sets MultiEngineParams.
 */
using TelmeRia.Slot.Components;
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Components.MultiEngineHelper
{
    using TelmeRia.Slot.MultiEngine;

    public class DefaultEngineHelper : SlotComponent, IEngineHelper
    {
        protected virtual List<TelmeRia.Slot.SlotCommon.IGraphicsSlotParams> MultiEngineParams { get; set; }

        public override void Initialize()
        {
            MultiEngineParams = ((MultiEngineSlotParams) MachineEnvironment.SlotParams).Params;
        }

        /// <summary>
        /// Subtracts each engine's reel count until the rest goes negative. For example, with
        /// counts [5, 3], reel 6 gives 1 and then -2, so the result is engine 1. A reel at or past
        /// the total returns the engine count.
        /// </summary>
        public int GetEngineIndex(int reel)
        {
            var engineIndex = 0;

            foreach (var item in MultiEngineParams)
            {
                reel -= item.ReelCount;

                if (reel < 0)
                {
                    break;
                }

                engineIndex++;
            }

            return engineIndex;
        }

        /// <summary>
        /// For example, with counts [5, 3], reel 6 becomes 1 after the first engine, which is below
        /// 3, so it returns 1. A reel at or past the total returns -1.
        /// </summary>
        public int GetReelIndex(int reel)
        {
            foreach (var item in MultiEngineParams)
            {
                if (reel - item.ReelCount < 0)
                {
                    return reel % item.ReelCount;
                }
                
                reel -= item.ReelCount;
            }
            
            return -1;
        }

        /// <summary>
        /// Inverse of the two methods above: the reel counts of all earlier engines plus the local
        /// index. For example, with counts [5, 3], engine 1 reel 1 gives 5 + 1 = 6.
        /// </summary>
        public int GetResponseReelIndex(int engineIndex, int reelIndex)
        {
            if (engineIndex == 0)
            {
                return reelIndex;
            }

            var responseReelIndex = 0;

            for (var i = 0; i < engineIndex; i++)
            {
                responseReelIndex += MultiEngineParams[i].ReelCount;
            }

            return responseReelIndex + reelIndex;
        }
    }
}
