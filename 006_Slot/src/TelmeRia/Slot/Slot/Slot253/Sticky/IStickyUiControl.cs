using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot253.Sticky
{
    /// <summary>
    /// The sticky coins of slot 253 on the slot scene: their coins with values, their landing, fly, win and separate
    /// animations and sounds.
    /// </summary>
    public interface IStickyUiControl
    {
        void Initialize();

        Task CreateCoin(int position);

        void PrepareStickyIcons(IList<int> positions);

        void SetStickyIcon(int position, double value, bool animated, bool doubled);

        AbstractIntervalAction GetFlyAction(int position, double value);

        AbstractIntervalAction GetWinAction(int position);

        AbstractIntervalAction GetWinSound();

        Task VerifyIconPrizeAsync(IList<SeparateIconInfo> icons, CancellationToken token);

        AbstractIntervalAction GetSeparateAction(IList<SeparateIconInfo> icons);

        void PlayLandingSound();

        void ResetAll();
    }
}
