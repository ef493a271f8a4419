/*
 * Reports a respin response condition as met whenever the good-fortune provider says the feature
 * is active, ignoring both the current and the previous response.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot269.Fortune
{
    public class Slot269FeatureSpinCondition<TResponse> : IResponseCondition<TResponse>
        where TResponse : SpinResponse
    {
        private readonly ISlot269GoodFortuneDataProvider _provider;

        public Slot269FeatureSpinCondition(ISlot269GoodFortuneDataProvider provider)
        {
            _provider = provider;
        }

        public bool IsSatisfied(TResponse current, TResponse previous)
        {
            // With the provider in this document, each call draws a new random number, so two
            // checks on the same spin can disagree.
            return _provider.IsFeatureActive;
        }
    }
}
