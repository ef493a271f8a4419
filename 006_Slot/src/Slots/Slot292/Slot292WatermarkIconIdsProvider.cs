/*
 * Filters a spin's dynamic icons into three subsets by matching each icon's id against an id list
 * from the watermark icon config: flying, sequentially animated and parallel animated. Each method
 * keeps the input order and returns a new list. An icon whose id appears in several config lists
 * lands in each matching subset.
 */
using TelmeRia.Slot.Slot.Slot270.Configs;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot292.Watermark
{
    public class Slot292WatermarkIconIdsProvider : IWatermarkIconIdsProvider
    {
        private readonly IWatermarkIconsConfig _watermarkIconsConfig;

        public Slot292WatermarkIconIdsProvider(IWatermarkIconsConfig watermarkIconsConfig)
        {
            _watermarkIconsConfig = watermarkIconsConfig;
        }

        public List<DynamicIcon> GetFlyingIconIds(List<DynamicIcon> iconsList)
        {
            IList<int> lowIconsIds = _watermarkIconsConfig.FlyingWatermarkIcons;

            // Contains on an IList is a linear scan, so cost grows with icons times configured
            // ids. An empty config list gives an empty result.
            return iconsList.Where(i => lowIconsIds.Contains(i.id)).ToList();
        }
        public List<DynamicIcon> GetSequentalAnimatedIconIds(List<DynamicIcon> iconsList)
        {
            IList<int> sequentalAnimatedIconIds = _watermarkIconsConfig.SequentalAnimatedIcons;

            return iconsList.Where(i => sequentalAnimatedIconIds.Contains(i.id)).ToList();
        }
        public List<DynamicIcon> GetParallelAnimatedIconIds(List<DynamicIcon> iconsList)
        {
            IList<int> parallelAnimatedIconIds = _watermarkIconsConfig.ParallelAnimatedIcons;

            return iconsList.Where(i => parallelAnimatedIconIds.Contains(i.id)).ToList();
        }

    }
}
