/*
 * One pick entry, used in pick history and unpicked lists, with index, color, move direction and
 * extras.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickItem
    {
        public Slot384PickBonusAdditionalInfo AdditionalInfo { get; set; }

        public Slot384DirectionDto DirectionMove { get; set; }

        public int PickIndex { get; set; }

        public string Color { get; set; }
    }
}
