using System;
using TelmeRia.Shared.Slot.Denomination;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination
{
    /// <summary>
    /// Keeps whether the bet has crossed the denomination value: the given test (bet, denomination) says so,
    /// and <see cref="CrossedDenomination"/> tells when that changes.
    /// </summary>
    public class Slot268DenominationController : IDenominationController
    {
        private readonly Func<double, double, bool> _isCrossed;
        private double _denominationValue;

        public event Action<bool> CrossedDenomination;

        public bool IsDenominationEnabled { get; private set; }

        public Slot268DenominationController(Func<double, double, bool> isCrossed)
        {
            _isCrossed = isCrossed;
        }

        public void SetDenominationBetValue(double denominationValue)
        {
            _denominationValue = denominationValue;
        }

        public void UpdateDenominationState(long betValue)
        {
            var enabled = _isCrossed(betValue, _denominationValue);
            if (enabled == IsDenominationEnabled)
            {
                return;
            }

            IsDenominationEnabled = enabled;
            CrossedDenomination?.Invoke(enabled);
        }
    }
}
