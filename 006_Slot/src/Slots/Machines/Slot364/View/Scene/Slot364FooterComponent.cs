/*
 * Slot275 footer with a total-win display that also hosts the slot 364 highlight control inside
 * the footer border. The highlight node is attached only after the base initialization has
 * completed.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System.Threading;
	using System.Threading.Tasks;
	using TelmeRia.Core.Conditions;
	using TelmeRia.Slot.Slot.Slot253.Footer;
	using TelmeRia.Slot.Slot.Slot275.Footer;
	using TelmeRia.Slot.SlotCommon;
	using Slots.Common;
	using Slots.Common.FeatureChecker;
	using Slots.Common.Scene.Resources;
	using Slots.Common.Screen;
	using Slots.Common.SpinSkin;

	class Slot364FooterComponent : Slot275FooterWithTotalWinComponent<Slot253Footer>
	{
		private readonly Slot364HighlightController _highlightController;

		public Slot364FooterComponent(
			Slot364HighlightController highlightController,
			IEventAggregator eventAggregator,
			IUiControlFactory controlFactory,
			IFaceliftFeatureChecker faceliftFeatureChecker,
			IGameSession gameSession,
			IFeaturesChecker featuresChecker,
			ISkinableUnitKeeper skinableUnitKeeper,
			IGraphicsSlotParams slotParams,
			IConditionProvider conditionProvider)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams, conditionProvider)
		{
			_highlightController = highlightController;
		}

		public override async Task InitializeAsync(CancellationToken token)
		{
			await base.InitializeAsync(token);
			// View is null until the highlight controller has initialized, so that must happen
			// before this line runs.
			this._footer.SlotFooter.BorderIndicator.AddChild(this._highlightController.View);
		}
	}
}
