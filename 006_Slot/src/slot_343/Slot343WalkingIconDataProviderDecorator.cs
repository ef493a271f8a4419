/*
 * Picks, on each call, which source supplies the walking icon positions. When the scatter or
 * on-start condition holds it uses the random provider, and otherwise the one built from the spin
 * response.
 */
namespace TelmeRia.Slot.Slot.Slot343.WalkingIcons
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.WalkingIcons;
    using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.BaseGame;

    public class Slot343WalkingIconDataProviderDecorator : IWalkingIconsDataProvider
    {
        private readonly Slot261RandomWalkingIconsDataProvider _scatterDataProvider;
        private readonly Slot343SpinResponseWalkingIconsDataProvider _regularDataProvider;
        private readonly ICondition _isScatter;
        private readonly ICondition _isOnStart;

        public Slot343WalkingIconDataProviderDecorator(
            Slot261RandomWalkingIconsDataProvider scatterDataProvider,
            Slot343SpinResponseWalkingIconsDataProvider regularDataProvider,
            IConditionProvider conditionProvider)
        {
            _scatterDataProvider = scatterDataProvider;
            _regularDataProvider = regularDataProvider;
            // Both conditions are looked up once by name; they are evaluated again on every
            // GetData call.
            _isScatter = conditionProvider.GetCondition<ICondition>("IsScatter");
            _isOnStart = conditionProvider.GetCondition<ICondition>("OnStartCondition");
        }

        public IList<IconIndex> GetData()
        {
            // Combines the two conditions with Or, so the random provider is used whenever either
            // one is satisfied.
            if (_isScatter.Or(_isOnStart).IsSatisfied())
            {
                return _scatterDataProvider.GetData();
            }

            return _regularDataProvider.GetData();
        }
    }
}
