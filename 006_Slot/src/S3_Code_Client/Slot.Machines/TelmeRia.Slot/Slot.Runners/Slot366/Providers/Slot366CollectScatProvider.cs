/*
 * Turns a collect-scatter DTO into its model. Each DTO entry becomes an info object with its icon
 * id, a grid point parsed from the position text and its scatter value. New entries are added
 * before old ones.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot366.Providers
{
    public class Slot366CollectScatProvider : IProvider<Slot366CollectScatDto, Slot366CollectScatModel>
    {
        public Slot366CollectScatModel ConvertObject(Slot366CollectScatDto obj)
        {
            var result = new Slot366CollectScatModel();
            Map(obj, result);
            return result;
        }

        public void Map(Slot366CollectScatDto source, Slot366CollectScatModel target)
        {
            source.NewGreenScats.ForEach(item => target.AddNewScat(CreateScat(item)));
            source.OldGreenScats.ForEach(item => target.AddOldScat(CreateScat(item)));
        }

        private Slot366CollectScatInfo CreateScat(Slot366CollectScatInfoDto item)
        {
            // The position must have at least three '_'-separated parts. Part 0 is ignored and
            // parts 1 and 2 become x and y, so "a_3_1" gives Point(3, 1); fewer parts or
            // non-numeric text throws.
            var splitPos = item.Position.Split('_');
            var x = int.Parse(splitPos[1]);
            var y = int.Parse(splitPos[2]);
            return new Slot366CollectScatInfo(item.IconId, new Point(x, y), item.ScatValue);
        }
    }
}
