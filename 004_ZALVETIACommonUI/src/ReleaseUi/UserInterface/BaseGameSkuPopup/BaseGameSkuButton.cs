/*
 * Binds the machine purchase button scene and re-raises the inner buy button's click as this
 * control's own Clicked event. The benefits node carries the visual states driven by the
 * MfBenefits methods, and ImagePlaceholder gives callers the node to put the machine image into.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BaseGameSku
{
	[SceneResource("BaseGameSku/MachineButton/purchaseButton.object", AsyncStates.None)]
	public class BaseGameSkuButton : UiControl
	{
		public static class States
		{
			public const string Default = "default";
			public const string Show = "show";
			public const string Static = "static";
			public const string Up = "up";
		}
		protected ControlNode _mf_benefits;
		protected ContainerNode _bg;
		protected ContainerNode _machine_placeholder;
		protected ButtonNode _buyButton;

		public event System.Action Clicked;

		public ContainerNode ImagePlaceholder => _machine_placeholder;

		public BaseGameSkuButton(AbstractNode rootNode) : base(rootNode)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Forwards through a lambda, so subscribers to Clicked receive the inner button's
			// clicks; with no subscriber, the null-conditional invoke does nothing.
			_buyButton.Clicked += () => { Clicked?.Invoke(); };
		}

		public void MfBenefits_Default()
		{
			_mf_benefits.StateMachine.SendEvent("default");
		}
		public void MfBenefits_Show()
		{
			_mf_benefits.StateMachine.SendEvent("show");
		}
		public void MfBenefits_Static()
		{
			_mf_benefits.StateMachine.SendEvent("static");
		}
		public void BuyButton_Up()
		{
			_buyButton.StateMachine.SendEvent("up");
		}
		/// <summary>
		/// The lookups are nested: bg is searched inside mf_benefits, and the placeholder and buy
		/// button inside bg, so this order must be kept.
		/// </summary>
		protected override void InitializeComponents()
		{
			_mf_benefits = _sceneObject.FindById<ControlNode>("mf_benefits");
			_bg = _mf_benefits.FindById<ContainerNode>("bg");
			_machine_placeholder = _bg.FindById<ContainerNode>("machine_placeholder");
			_buyButton = _bg.FindById<ButtonNode>("buyButton");
			base.InitializeComponents();
		}
	}
}
