/*
 * Good fortune trigger for this slot built on the Slot147 rules. It never starts from free spins.
 * The win-amount and big/mega-win triggers apply only when the "IsFreeSpins" condition is not
 * satisfied.
 */
using TelmeRia.Slot.Slot.Slot147;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot277.GoodFortune
{
    internal class Slot277GoodFortuneComponent : Slot147GoodFortuneComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseCondition<SpinResponse> _freeSpinsCondition;

        public Slot277GoodFortuneComponent(IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            int probability, int minimalWinMultiplier)
            : base(probability, minimalWinMultiplier)
        {
            _responseProvider = responseProvider;
            _freeSpinsCondition =
                conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFreeSpins");
        }

        protected override bool IsStartByFreeSpins(SpinResponse current, SpinResponse previous)
        {
            // Returns false for any responses, so free spins never start this feature.
            return false;
        }

        protected override bool IsStartByWinAmount(SpinResponse current)
        {
            // The base check must pass and free spins must be inactive.
            return base.IsStartByWinAmount(current) && !IsFreeSpins();
        }

        protected override bool IsStartByBigMegaWin(SpinResponse current)
        {
            return base.IsStartByBigMegaWin(current) && !IsFreeSpins();
        }

        private bool IsFreeSpins()
        {
            // The condition is checked against the provider's Current and Previous responses, not
            // the response passed to the calling override.
            return _freeSpinsCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);
        }
    }
}
