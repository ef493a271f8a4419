/*
 * Converts a scatter upgrade DTO into the re-spin scatters update model, with one entry per
 * payload item. Each position string is parsed into a Point, and an entry is flagged as on the
 * right grid when its column is at or beyond the configured reel count.
 */
using System.Linq;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade
{
    public class Slot336ScatterUpgradeProvider : ISlot336ScatterUpgradeProvider
    {
        private readonly ISlot336SlotConfig _slotConfig;

        public Slot336ScatterUpgradeProvider(ISlot336SlotConfig slotConfig)
        {
            _slotConfig = slotConfig;
        }
        
        public Slot336ReSpinScattersUpdateModel Convert(Slot336ScatterUpgradeDto scatterUpgradeDto)
        {
           return new Slot336ReSpinScattersUpdateModel(scatterUpgradeDto.ScatUpgradePayloadInfos.Select(scatUpgrade => new Slot336ReSpinScatterUpdateModel
           {
               IconId = scatUpgrade.IconId,
               Position = ConvertToPoint(scatUpgrade.Position),
               CurrentUpgradeValue = scatUpgrade.CurrentUpgradeValue,
               TotalUpgradeValue = scatUpgrade.TotalUpgradeValue, 
               IsOnRightGrid = ConvertToPoint(scatUpgrade.Position).X >= _slotConfig.ReelCount
           }).ToList());
        }
        
        /// <summary>
        /// Splits on '_' and parses the second and third parts as x and y, so "a_2_3" gives (2, 3).
        /// The first part is ignored, and fewer than three parts or non-numeric text make this
        /// throw.
        /// </summary>
        private Point ConvertToPoint(string position)
        {
            var positionSplit = position.Split('_');
            var x = int.Parse(positionSplit[1]);
            var y = int.Parse(positionSplit[2]);
            return new Point(x, y);
        }
    }
}
