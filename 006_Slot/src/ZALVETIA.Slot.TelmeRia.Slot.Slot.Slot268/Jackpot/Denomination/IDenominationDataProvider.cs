/*
 * Returns the denomination bet id and the denomination bet value as a long.
 */
namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination
{
    public interface IDenominationDataProvider
    {
        int GetDenominationBetId();
        long GetDenominationBetValue();
    }
}
