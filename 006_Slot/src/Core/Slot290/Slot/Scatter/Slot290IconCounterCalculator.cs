/*
 * Turns a spin response into positioned items for scatter icons that also carry a dynamic-icon
 * feature. Each item gets the icon's reel and line and the feature's value. Results are produced
 * lazily through yield, so the response is read only when the sequence is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.SlotCommon;
using JetBrains.Annotations;
using Monosyne;
using ReelsEngine;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot290.Scatter
{
    [UsedImplicitly]
    public class Slot290IconCounterCalculator : ISlot280PositionedItemCalculator
    {
        private readonly IGraphicsSlotParams _slotParams;

        public Slot290IconCounterCalculator(IGraphicsSlotParams slotParams)
        {
            _slotParams = slotParams;
        }

        public IEnumerable<Slot280PositionedItemInfo> GetPositionedItemsInfo(SpinResponse response)
        {
            // Only the first configured scatter icon is matched.
            var scatterIconId = _slotParams.ScatterIcons.FirstOrDefault().IconIndex;
            var viewReels=response.ViewReels;
            var iconFeatures = response.GetAllDynamicIcons();
            
            for (var reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < viewReels[reelIndex].Count; lineIndex++)
                {
                    if (viewReels[reelIndex][lineIndex] == scatterIconId &&  iconFeatures.Any(i=>i.position==reelIndex+viewReels.Count*lineIndex))
                    {
                        // Size is always one reel wide and three lines tall. ItemId is the value
                        // of the first feature at the same flattened position.
                        yield return new Slot280PositionedItemInfo()
                        {
                            Position = new Point(reelIndex, lineIndex),
                            Size = new Size(1, 3),
                            ItemId = iconFeatures.First(i=>i.position==reelIndex+viewReels.Count*lineIndex).value
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only if each requested reel id appears in at least one entry returned by
        /// ViewReels.Find(1). With no ids passed, All returns true.
        /// </summary>
        public bool HasPositionsOnReels(SpinResponse response, params int[] reelIds)
        {
            var icons = response.ViewReels.Find(1);
            return reelIds.All(id => icons.Any(pi => pi.Reel == id));
        }
    }
}
