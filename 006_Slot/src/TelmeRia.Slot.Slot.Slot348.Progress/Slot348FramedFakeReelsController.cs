/*
 * Drives the framed fake reels on a sticky Slot348 icon. Before the result is known, each
 * fake-reel text node shows the value of a randomly chosen cash icon. Afterwards, the real icon id
 * at the sticky icon's position is mapped to a win type, and that type picks which transition the
 * icon plays. Icon ids and win types come from the progression win data provider, and displayed
 * amounts come from the scatter icons value provider.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule;
using TelmeRia.Slot.Slot.Slot348.Config;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3.Iso;
using Slots.Common;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot348.Progress.FramedFakeReels;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using Monosyne.Scene.V3;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot348.Progress
{
    public class Slot348FramedFakeReelsController
    {
        private readonly Slot348ScatterIconsValueProvider _scatterIconsValueProvider;
        private readonly IProgressionWinDataProvider _winDataProvider;
        private readonly ISlot348IconsConfig _iconsConfig;

        public Slot348FramedFakeReelsController(Slot348ScatterIconsValueProvider scatterIconsValueProvider, ISlot348IconsConfig iconsConfig,
            IProgressionWinDataProvider winDataProvider)
        {
            _scatterIconsValueProvider = scatterIconsValueProvider;
            _iconsConfig = iconsConfig;
            _winDataProvider = winDataProvider;
        }

        /// <summary>
        /// Each text node gets its own random pick, so different nodes can show different amounts.
        /// These amounts are decorative and do not depend on the spin result. Each one is shortened
        /// with the limit 3 passed to ToShortenedString.
        /// </summary>
        public void PrepareFakeReels(Slot348StickyIcon icon)
        {
            icon.FakeReelsScatterTxtNodes.ForEach(node =>
            {
                int id = _iconsConfig.CashIconsIds.RandomElement();
                node.TextRenderer.Text = _scatterIconsValueProvider.GetIconValue(id).ToShortenedString(3);
            });
        }

        /// <summary>
        /// Reads the real icon id for the icon's current position and then awaits the matching
        /// transition. A win type with no case here, such as Undefined, completes without playing
        /// any animation.
        /// </summary>
        public async Task RevealResultAsync(Slot348StickyIcon icon, CancellationToken token)
        {
            int id = _winDataProvider.GetScatterIconId(icon.CurrentPosition);
            Slot348ProgressionWinTypes winAnimType = _winDataProvider.GetWinType(id);
            switch (winAnimType)
            {
                case Slot348ProgressionWinTypes.Wild:
                    await icon.ToTransitionWildAsync(token);
                    break;
                case Slot348ProgressionWinTypes.Scatter:
                    // The value text is written before the scatter transition starts, so the
                    // animation shows the real amount instead of a leftover fake-reel value.
                    long iconValue = _scatterIconsValueProvider.GetIconValue(id);
                    icon.ScatterWinTxtNode.TextRenderer.Text = iconValue.ToShortenedString(3);
                    await icon.ToTransitionScatAsync(token);
                    break;
                case Slot348ProgressionWinTypes.MiniJackpot:
                    await icon.ToTransitionMiniAsync(token);
                    break;
                case Slot348ProgressionWinTypes.MinorJackpot:
                    await icon.ToTransitionMinorAsync(token);
                    break;
                case Slot348ProgressionWinTypes.MajorJackpot:
                    await icon.ToTransitionMajorAsync(token);
                    break;
            }
        }
    }
}
