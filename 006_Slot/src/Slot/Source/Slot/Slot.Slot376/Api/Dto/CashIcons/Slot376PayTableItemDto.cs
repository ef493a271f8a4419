/*
 * Pairs an icon id with its value, as public fields rather than properties.
 */
namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.CashIcons
{
    public class Slot376PayTableItemDto
    {
        public int IconId;
        public int Value;
    }
}
