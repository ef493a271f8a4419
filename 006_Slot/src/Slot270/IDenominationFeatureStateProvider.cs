/*
 * Answers one yes-or-no question: whether the denomination feature is active.
 */
namespace TelmeRia.Slot.Slot.Slot270
{
    public interface IDenominationFeatureStateProvider
    {
        bool IsDenominationFeatureActive();
    }
}
