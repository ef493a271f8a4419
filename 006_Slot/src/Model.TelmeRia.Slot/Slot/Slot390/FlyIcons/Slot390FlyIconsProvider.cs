/*
 * Finds where the configured scatter icon ids sit on the visible reels of the current spin
 * response. GetPositions returns null when there is no current model or when that model has no
 * view reels; otherwise it returns the result of Find over the scatter id list.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot390.FlyIcons
{
    public class Slot390FlyIconsProvider
    {
        private readonly IList<int> _scatterIconsId;
        private readonly IResponseProvider<Slot390MaasSpinModel> _spinProvider;

        public Slot390FlyIconsProvider(IList<int> scatterIconsId, IResponseProvider<Slot390MaasSpinModel> spinProvider)
        {
            _scatterIconsId = scatterIconsId;
            _spinProvider = spinProvider;
        }

        public IList<IconIndex> GetPositions()
        {
            // Read on each call, so the result follows whichever response is current at that
            // moment.
            var model = _spinProvider.Current;
            if (model == null)
            {
                return null;
            }

            var viewReels = model.ViewReels;
            if (viewReels == null)
            {
                return null;
            }

            return viewReels.Find(_scatterIconsId);
        }
    }
}
