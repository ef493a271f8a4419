/*
 * Chooses the walking-icon source on each call. While the IsScatter condition holds, positions
 * come from the random provider; otherwise they come from the spin-response provider.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot261.WalkingIcons
{
    public class Slot261WalkingIconDataProviderDecorator : IWalkingIconsDataProvider
    {
        private readonly Slot261RandomWalkingIconsDataProvider _scatterDataProvider;
        private readonly SpinResponseWalkingIconsDataProvider _regularDataProvider;

        private readonly ICondition _isScatter;

        public Slot261WalkingIconDataProviderDecorator(
            Slot261RandomWalkingIconsDataProvider scatterDataProvider,
            SpinResponseWalkingIconsDataProvider regularDataProvider,
            IConditionProvider conditionProvider)
        {
            _scatterDataProvider = scatterDataProvider;
            _regularDataProvider = regularDataProvider;
            
            _isScatter = conditionProvider.GetCondition<ICondition>("IsScatter");
        }

        public IList<IconIndex> GetData()
        {
            // The condition is checked on every GetData call, not once, so the source can switch
            // between spins.
            if (!_isScatter.IsSatisfied())
            {
                return _regularDataProvider.GetData();
            }

            return _scatterDataProvider.GetData();
        }
    }
}
