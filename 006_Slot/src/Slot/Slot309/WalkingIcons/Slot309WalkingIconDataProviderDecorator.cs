using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot309.WalkingIcons
{
    /// <summary>
    /// Where slot 309's wilds stand: at random places when the free spins start (scatter), at the top of the reels the
    /// by-bet progress filled when it completes (the answer has dynamic icons), else where the spin answer puts them.
    /// </summary>
    public class Slot309WalkingIconDataProviderDecorator : IWalkingIconsDataProvider
    {
        private readonly Slot261RandomWalkingIconsDataProvider _scatterDataProvider;
        private readonly Slot309SpinResponseWalkingIconsDataProvider _regularDataProvider;
        private readonly Slot309ManualWalkingIconsDataProvider _progressDataProvider;

        private readonly ICondition _isScatter;
        private readonly ICondition _isProgressCompleted;

        public Slot309WalkingIconDataProviderDecorator(
            Slot261RandomWalkingIconsDataProvider scatterDataProvider,
            Slot309SpinResponseWalkingIconsDataProvider regularDataProvider,
            Slot309ManualWalkingIconsDataProvider progressDataProvider,
            IConditionProvider conditionProvider)
        {
            _scatterDataProvider = scatterDataProvider;
            _regularDataProvider = regularDataProvider;
            _progressDataProvider = progressDataProvider;

            _isScatter = conditionProvider.GetCondition<ICondition>("IsScatter");
            _isProgressCompleted = conditionProvider.GetCondition<ICondition>("ProgressCompleted");
        }

        public IList<IconIndex> GetData()
        {
            if (_isScatter.IsSatisfied())
            {
                return _scatterDataProvider.GetData();
            }

            return _isProgressCompleted.IsSatisfied() ? _progressDataProvider.GetData() : _regularDataProvider.GetData();
        }
    }
}
