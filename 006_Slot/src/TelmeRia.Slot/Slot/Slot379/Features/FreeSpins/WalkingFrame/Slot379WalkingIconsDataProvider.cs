/*
 * Implements IWalkingIconsDataProvider by returning a new, empty list with capacity 1 on every
 * GetData call. Callers therefore receive no positions and can add to the result without affecting
 * later calls.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame
{
    public class Slot379WalkingIconsDataProvider : IWalkingIconsDataProvider
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _spinResponseProvider;
        private readonly Slot379StickyIconsProvider _stickyIconsProvider;

        public Slot379WalkingIconsDataProvider(
            IResponseProvider<Slot379MaasSpinModel> spinResponseProvider,
            Slot379StickyIconsProvider stickyIconsProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _stickyIconsProvider = stickyIconsProvider;
        }

        public IList<IconIndex> GetData()
        {
            return new List<IconIndex>(1);
        }
    }
}
