/*
 * Gives the grid points of sticky icons to add. It uses the current spin response's new sticky
 * icons when a spin response exists, and otherwise the start-game response's restored ones. A
 * missing position set yields an empty list.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Model;
using Monosyne;
namespace TelmeRia.Slot.Slot.Slot355.Features.StickyIcons
{
    public class Slot355StickyIconsProvider
    {
        private readonly IResponseProvider<Slot355MaasStartGameModel> _startGameResponseProvider;
        private readonly IResponseProvider<Slot355MaasSpinModel> _spinResponseProvider;

        public Slot355StickyIconsProvider(IResponseProvider<Slot355MaasStartGameModel> startGameResponseProvider,
            IResponseProvider<Slot355MaasSpinModel> spinResponseProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
        }

        public List<Point> GetNewStickyIcons()
        {
            return (_spinResponseProvider.Current != null
                       ? _spinResponseProvider.Current.NewStickyIcons
                       : _startGameResponseProvider.Current.RestoredStickyIcons)?.Positions ?? new List<Point>();
        }
    }
}
