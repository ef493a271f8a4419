/*
 * Extends a shared total-win footer component built on Slot253Footer. After base initialization it
 * places the highlight controller's view in the footer's border indicator. UpdateCount messages
 * switch on free-spin mode, refresh the balance and show the free-spin counter one below the
 * current count.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot275.Footer;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Counter;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot376.Footer
{
    internal class Slot376FooterComponent : Slot275FooterWithTotalWinComponent<Slot253Footer>
    {
        private readonly Slot376HighlightController _highlightController;

        public Slot376FooterComponent(
            Slot376HighlightController highlightController,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams,
            IConditionProvider conditionProvider)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper,
                slotParams, conditionProvider)
        {
            // Only stored here; its View is attached once the footer exists in InitializeAsync.
            _highlightController = highlightController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // _footer is available only after the base InitializeAsync completes, which is why
            // this line comes after the await.
            _footer.SlotFooter.BorderIndicator.AddChild(_highlightController.View);
        }

        public override void Handle(UpdateCount message)
        {
            _footer.SetFreeSpinMode(true);
            _footer.SetBalance(_gameSession.CurrentCoins);
            // Shows CurrentFreeSpins minus one. For example, 5 of 8 is displayed as 4 and 8, with
            // the multiplier passed through unchanged.
            _footer.SetFreeSpinsCounter(message.CurrentFreeSpins - 1, message.TotalFreeSpins, message.IncreasingFreeSpinMultiplier);
        }
    }
}
