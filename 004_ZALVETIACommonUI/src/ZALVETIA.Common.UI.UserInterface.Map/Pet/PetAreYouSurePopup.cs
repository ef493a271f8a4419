/*
 * Shows a confirmation popup built from a scene resource, offering a paid spin or a refusal.
 * Clicks on the two buttons are re-raised as SpinForButton and NoThanksButton. Callers fill in the
 * price and coin amount and can place a background through BackgroundHolder.
 */
using System;
using System.Globalization;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
	[SceneResource("PetCommon/AreYouSure/AreYouSure.object")]
	public class PetAreYouSurePopup : PopupV3Layout<Unit>
	{
		public static class States
		{
			public const string Up = "up";
		}

		public event Action SpinForButton;
		public event Action NoThanksButton;

		protected ControlNode _areYouSure;
		protected ControlNode _bgHolder;
		protected ButtonNode _noThanksBtn;
		protected BitmapTextNode _coins_amount;
		protected ButtonNode _spinForBtn;
		protected BitmapTextNode _priceTxt;

		public ControlNode BackgroundHolder => _bgHolder;

		public PetAreYouSurePopup(ContainerNode node)
			: base(node)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_spinForBtn.Clicked += () => SpinForButton?.Invoke();
			_noThanksBtn.Clicked += () => NoThanksButton?.Invoke();
		}

		public void SetPriceTxt(double price)
		{
			// Invariant culture keeps a dot as the decimal separator on every device: 4.99 shows
			// as $4.99 and 5.0 as $5, since the default double format drops trailing zeros.
			var priceString = price.ToString(CultureInfo.InvariantCulture);
			_priceTxt.TextRenderer.Text = "$" + priceString;
		}

		public void SetCoinsAmount(long coinsAmount)
		{
			_coins_amount.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
		}

		public void NoThanksBtn_Up()
		{
			_noThanksBtn.StateMachine.SendEvent(States.Up);
		}

		public void SpinForBtn_Up()
		{
			_spinForBtn.StateMachine.SendEvent(States.Up);
		}

		/// <summary>
		/// spinForBtn must be found before its priceTxt child, and base.InitializeComponents runs
		/// after all fields are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_areYouSure = _sceneObject.FindById<ControlNode>("areYouSure");
			_bgHolder = _areYouSure.FindById<ControlNode>("bgHolder");
			_noThanksBtn = _areYouSure.FindById<ButtonNode>("noThanksBtn");
			_coins_amount = _areYouSure.FindById<BitmapTextNode>("coins_amount");
			_spinForBtn = _areYouSure.FindById<ButtonNode>("spinForBtn");
			_priceTxt = _spinForBtn.FindById<BitmapTextNode>("priceTxt");
			base.InitializeComponents();
		}
	}
}
