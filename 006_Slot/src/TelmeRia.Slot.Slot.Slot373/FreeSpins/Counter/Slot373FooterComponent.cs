/*
 * Footer component that uses Slot373Footer through the generic Slot275 footer base. It adds one
 * step to initialization: once the base has finished, the highlight controller's view is attached
 * under the footer's border indicator.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot275.Footer;
using TelmeRia.Slot.Slot.Slot364;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot373.FreeSpins.Counter
{
    /// <summary>
    /// Every constructor argument except the highlight controller goes to the base unchanged; the
    /// controller is kept only so its view can be attached during initialization.
    /// </summary>
    internal class Slot373FooterComponent : Slot275FooterWithTotalWinComponent<Slot373Footer>
    {
        private readonly Slot364HighlightController _highlightController;

        public Slot373FooterComponent(Slot364HighlightController highlightController,
                                        IEventAggregator eventAggregator,
                                        IUiControlFactory controlFactory,
                                        IFaceliftFeatureChecker faceliftFeatureChecker,
                                        IGameSession gameSession,
                                        IFeaturesChecker featuresChecker,
                                        ISkinableUnitKeeper skinableUnitKeeper,
                                        IGraphicsSlotParams slotParams,
                                        IConditionProvider conditionProvider)
            : base(eventAggregator,
                controlFactory,
                faceliftFeatureChecker,
                gameSession,
                featuresChecker,
                skinableUnitKeeper,
                slotParams,
                conditionProvider)
        {
            _highlightController = highlightController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            // This runs after the awaited base initialization. The view becomes a child of
            // BorderIndicator, so it sits inside that node in the footer hierarchy and moves with
            // it.
            _footer.SlotFooter.BorderIndicator.AddChild(_highlightController.View);
        }
    }
}
