/*
 * Carries one mystery icon swap: the grid cell and the icon ids before and after.
 */
namespace TelmeRia.Slot.Slot.Slot376.Model.MysteryReplacement;

public class Slot376MysteryIconReplacementModel
{
    public Monosyne.Point Position { get; set; }
    public int FromIconId { get; set; }
    public int ToIconId { get; set; }
}
