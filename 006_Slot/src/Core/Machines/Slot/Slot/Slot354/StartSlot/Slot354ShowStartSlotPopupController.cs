/*
 * Extends the start-slot popup controller so that clicking the popup's "btn_fake" button closes
 * the popup, in addition to what the base controller sets up.
 */
namespace TelmeRia.Slot.Slot.Slot354.StartSlot
{
	using System;
	using System.Threading.Tasks;

	using TelmeRia.Shared.Popups.StartSlot;
	using Monosyne.Scene.V3.Widgets;
	using Slots.Common.Machines.Resources;
	using Slots.Common.StagesBase;

	public class Slot354ShowStartSlotPopupController
		: ShowStartSlotPopupController
	{
		private const string BtnJackpotFakeId = "btn_fake";
		private readonly Lazy<ButtonNode> _closeSoundNode;

		public Slot354ShowStartSlotPopupController
		(
			ISlotUiControlFactory slotUiControlFactory,
			IStageHolder stageHolder,
			string stateName = "default"
		)
			: base(slotUiControlFactory, stageHolder, stateName)
		{
			// The lambda reads _popup only when Value is first used, so the button is not searched
			// for until OnInitializeAsync runs after base initialization.
			_closeSoundNode =
				new Lazy<ButtonNode>(() => _popup.FindById<ButtonNode>(BtnJackpotFakeId));
		}

		protected override async Task OnInitializeAsync()
		{
			await base.OnInitializeAsync();
			// Without a popup, Value is never read and the button lookup never runs.
			if (_popup != null)
			{
				_closeSoundNode.Value.Clicked += () => _popup.Close();
			}
		}
	}
}
