/*
 * Footer component for portrait layouts; TFooter is limited to PortraitFooter or a subtype. It
 * passes all of its dependencies to FooterWithGameStateMachine. It builds the footer scene from
 * path attributes fetched with false, then calls GetFooter with true.
 */
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.SlotCommon
{
	internal class PortraitFooterComponent<TFooter> : FooterWithGameStateMachine<TFooter> where TFooter : PortraitFooter
	{
		public PortraitFooterComponent(IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) 
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{
		}

		protected override ISlotFooter CreateFooterScene()
		{
			var footerPath = GetPathAttributes(false);
			return GetFooter(footerPath, true);
		}
	}
}
