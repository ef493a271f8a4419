/*
 * Extra pick data: a color string and whether a bowl was awarded.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickBonusAdditionalInfo
    {
        public string Color { get; set; }

        public bool BowlAwarded { get; set; }
    }
}
