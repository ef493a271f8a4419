/*
 * Holds the key that the registrar uses to register the before-bonus extra win condition.
 */
namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283ConditionConstants
    {
        public const string BeforeBonusExtraWin = "BeforeBonusExtraWin";
    }
}
