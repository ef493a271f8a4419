/*
 * Takes a double denomination value and long bet updates, reports whether denomination is enabled,
 * and raises a bool event on crossing.
 */
namespace TelmeRia.Shared.Slot.Denomination
{
    using System;

    public interface IDenominationController
    {
        event Action<bool> CrossedDenomination;

        bool IsDenominationEnabled { get; }

        void SetDenominationBetValue(double denominationValue);

        void UpdateDenominationState(long betValue);
    }
}
