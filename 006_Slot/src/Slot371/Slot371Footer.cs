/*
 * Footer for Slot371 that swaps in the fast-spin auto-spin button, hides the free-spin counter and
 * writes the total win as comma-separated text. It keeps the win from being reset during custom
 * re-spins. The footer component builds this footer and handles game-state messages. When the
 * current spin response still has re-spins left, it turns stop and accelerate requests into a busy
 * stop.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using Slots.Common.SlotUi.Footer;
using System;

namespace TelmeRia.Slot.Slot.Slot371.Footer
{
	public class Slot371Footer : FooterWithTotalWinWithoutLines
	{

		public Slot371Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker, IConditionProvider conditionProvider) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
		{
			_conditionProvider = conditionProvider;
			_isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsCustomReSpins");
		}

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
		{
			return new Slot371FastSpinButtonView(button, _eventAggregator, _conditionProvider);
		}

		/// <summary>
		/// Always false, so this footer never shows a free-spin counter.
		/// </summary>
		public override bool IsFreeSpinCounterEnabled { get { return false; } }

		/// <summary>
		/// Only records the mode; no other footer state is changed here.
		/// </summary>
		public override void SetFreeSpinMode(bool enable)
		{
			_isInFreeSpin = enable;
		}

		public override void SetTotalWin(Int64 win)
		{
			// Returns silently when the footer scene or its win text is not there yet.
			if (SlotFooter?.WinText == null)
				return;

			SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
			// Rescales the text after setting it, since a longer number can overflow the field.
			Shared.Utils.FixTextScale(SlotFooter.WinText);
		}

        public override void ResetWin()
        {
			// During custom re-spins the displayed win is kept rather than cleared between spins.
			if (!_isReSpinsCondition.IsSatisfied())
			{
				base.ResetWin();
			}
		}

		private readonly IConditionProvider _conditionProvider;
		private readonly ICondition _isReSpinsCondition;
	}

	class Slot371FooterComponent : FooterWithGameStateMachine<Slot371Footer>
	{
		public Slot371FooterComponent(
			IEventAggregator eventAggregator,
			IUiControlFactory controlFactory,
			IFaceliftFeatureChecker faceliftFeatureChecker,
			IGameSession gameSession,
			IFeaturesChecker featuresChecker,
			ISkinableUnitKeeper skinableUnitKeeper,
			IGraphicsSlotParams slotParams,
			IConditionProvider conditionProvider,
			IResponseProvider<SpinResponse> responseProvider)
			: base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
		{
			_responseProvider = responseProvider;
			_conditionProvider = conditionProvider;
		}

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
			// Sets the footer type on the shared slot parameters before the footer is created.
			MachineEnvironment.SlotParams.FooterType = FooterType.WithFreeSpinsCounterAndTotalWinWithoutLines;

			return PostConstructionFactory.Create(() =>
				new Slot371Footer(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker, _conditionProvider), footerScene);
		}

		public override void Handle(Stop message)
        {
			// For example, ReSpinCount 2 leaves the footer in busy stop and skips base handling,
			// while 0 passes the message to the base class.
			if (_responseProvider.Current.ReSpinCount > 0)
			{
				_footer.ToBusyStop();
				return;
			}

			base.Handle(message);
		}

		public override void Handle(Accelerate message)
		{
			if (_responseProvider.Current.ReSpinCount > 0)
			{
				_footer.ToBusyStop();
				return;
			}

			base.Handle(message);
		}

		public override void Handle(Recovery message)
        {
			base.Handle(message);
			_footer.SlotFooter.Indicator_Empty();
		}

		public override void Handle(Start message)
		{
			base.Handle(message);
			_footer.SlotFooter.Indicator_Empty();
		}

		public override void Handle(End message)
		{
			// The base class handles the message first, then the button is forced to busy stop,
			// replacing whatever state the base left.
			base.Handle(message);
			_footer.ToBusyStop();
		}

		private readonly IConditionProvider _conditionProvider;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
	}
}
