/*
 * Supplies the reel positions used by the walking-icon feature. The decorator checks three
 * conditions on every GetData call. If any of them holds, it returns the random provider's data;
 * otherwise it returns the positions of cash and wild icons in the current spin response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins
{
    public class Slot348WalkingIconDataProviderDecorator : IWalkingIconsDataProvider
    {
        /// <summary>
        /// Used when a scatter, free-spins recovery or re-spins end condition is satisfied.
        /// </summary>
        private readonly Slot261RandomWalkingIconsDataProvider _randomDataProvider;
        private readonly Slot348WalkingIconsDataProvider _regularDataProvider;
        private readonly ICondition _isScatter;
        private readonly ICondition _isFreeSpinsRecovery;
        private readonly ICondition _isReSpinsEnd;

        public Slot348WalkingIconDataProviderDecorator(Slot261RandomWalkingIconsDataProvider randomDataProvider, Slot348WalkingIconsDataProvider regularDataProvider, 
            IConditionProvider conditionProvider)
        {
            _randomDataProvider = randomDataProvider;
            _regularDataProvider = regularDataProvider;
            // The conditions are fetched once here, but they are evaluated again on each GetData
            // call, so the chosen source can change between calls.
            _isScatter = conditionProvider.GetCondition<ICondition>("IsScatter");
            _isFreeSpinsRecovery = conditionProvider.GetCondition<ICondition>("IsFreeSpinsRecovery");
            _isReSpinsEnd = conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");
        }

        /// <summary>
        /// The conditions are ORed and short-circuit, so later ones are not evaluated once an
        /// earlier one holds.
        /// </summary>
        private bool IsRandomDataProvider() => _isScatter.IsSatisfied() || _isFreeSpinsRecovery.IsSatisfied() || _isReSpinsEnd.IsSatisfied();

        public IList<IconIndex> GetData()
        {
            if (!IsRandomDataProvider())
            {
                return _regularDataProvider.GetData();
            }
            
            return _randomDataProvider.GetData();
        }
    }

    public class Slot348WalkingIconsDataProvider : IWalkingIconsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Cash icon ids plus the wild id, computed once at construction.
        /// </summary>
        private List<int> _winningIconIds;

        public Slot348WalkingIconsDataProvider(IResponseProvider<SpinResponse> responseProvider, ISlot348IconsConfig iconsConfig)
        {
            _responseProvider = responseProvider;
            // Union drops duplicates. A wild id that also appears among the cash ids is listed
            // only once.
            _winningIconIds = iconsConfig.CashIconsIds.Union(new[] { iconsConfig.WildIconId }).ToList();
        }


        public IList<IconIndex> GetData()
        {
            // Reads the response current at call time, so the result reflects whichever spin
            // response the provider holds when GetData runs.
            return _responseProvider.Current.ViewReels.Find(_winningIconIds);
        }
    }
}
