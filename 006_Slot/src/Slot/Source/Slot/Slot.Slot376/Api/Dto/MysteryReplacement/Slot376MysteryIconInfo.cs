/*
 * One mystery replacement: the icon id FromIcon and the id ToIcon it is replaced by.
 */
namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.MysteryReplacement
{
    public class Slot376MysteryIconInfo
    {
        public int FromIcon { get; set; }
        public int ToIcon { get; set; }
    }
}
