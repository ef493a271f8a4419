/*
 * Turns a split-scat DTO into its model by converting each new and old blue scat entry in list
 * order and adding it to the matching collection of the target.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot366.Providers
{
    public class Slot366SplitScatProvider : IProvider<Slot366SplitScatDto, Slot366SplitScatModel>
    {
        public Slot366SplitScatModel ConvertObject(Slot366SplitScatDto obj)
        {
            Slot366SplitScatModel target = new Slot366SplitScatModel();
            Map(obj, target);
            return target;
        }

        public void Map(Slot366SplitScatDto source, Slot366SplitScatModel target)
        {
            source.NewBlueScats.ForEach(item => { target.AddNewScat(CreateScat(item)); });
            source.OldBlueScats.ForEach(item => { target.AddOldScat(CreateScat(item)); });
        }

        private Slot366SplitScatInfo CreateScat(Slot366SplitScatInfoDto item)
        {
            // Position is split on underscores and only segments 1 and 2 are used, as x and y, so
            // "p_4_2" gives the point (4, 2). Fewer than three segments, or a segment that is not
            // an integer, makes the parse throw.
            string[] position = item.Position.Split('_');
            int x = int.Parse(position[1]);
            int y = int.Parse(position[2]);


            return new Slot366SplitScatInfo(item.IconId, new Point(x, y), item.Multiplier, item.InitialValue, item.FinalValue);
        }
    }
}
