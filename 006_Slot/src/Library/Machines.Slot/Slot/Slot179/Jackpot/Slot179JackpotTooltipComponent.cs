/*
 * Shows the jackpot info tooltip on the "btn_jackpot" button by default, building a
 * Slot137InfoTooltip for it. It keeps the button's enabled state in step with the footer's big
 * buttons. Initialize subscribes to the footer event and Unsubscribe removes it, so the two must
 * be paired.
 */
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179JackpotTooltipComponent : InfoTooltipComponent
	{
		/// <summary>
		/// Shown at start only when the stop state's current response has no free spins and is not
		/// a bonus.
		/// </summary>
		protected override bool ShowOnStartCondition => GameStateMachine.Stop.CurrentResponse.FreeSpins.Count == 0 && !GameStateMachine.Stop.CurrentResponse.IsBonus;

		public Slot179JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonId = "btn_jackpot") :
			base(touchAreaProvider, buttonId)
		{
			
		}

		public override void Initialize()
		{
			base.Initialize();
			MachineEnvironment.Footer.OnBigButtonsEnableChanged += EnablePopupButton;
		}

		public override void Unsubscribe()
		{
			// The footer may already be gone at teardown, and then there is nothing to detach.
			if (MachineEnvironment.Footer != null)
			{
				MachineEnvironment.Footer.OnBigButtonsEnableChanged -= EnablePopupButton;
			}
			base.Unsubscribe();
		}
		
		protected override Task<InfoTooltip> CreateTooltipAsync(AbstractButtonNode button, ControlNode tooltip)
		{
			return Task.FromResult<InfoTooltip>(new Slot137InfoTooltip(MachineEnvironment.Game, button, tooltip, TouchAreaProvider.TouchArea));
		}
		
		private void EnablePopupButton(bool enabled)
		{
			_button.Disabled = !enabled;
			// The posted "up" or "dis" state makes the button's look match its Disabled flag.
			_button.PostStateMachineEvent(enabled ? "up" : "dis");
		}
	}
}
