/*
 * Popup scene for the respin win, loaded from the resource path in its attribute. After base
 * initialization it binds a page node and the total win text. SetPage switches the page to
 * win_<id>, shows the popup, and starts auto-close with a delay of 5000.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot214.Moving {
	[SlotResource("slot/popups/respins/scene.object")]
	internal partial class Slot214RespinsWinPopup : InnerJackpotPopupV3 {
		private const int PopupAutoCloseDelay = 5000;
		private AbstractNode _page;
		private GameTimer _timer;
		public Slot214RespinsWinPopup(ContainerNode node) : base(node) { }
		
		protected override void InitializeComponents() {
			base.InitializeComponents();
			_page = FindById<AbstractNode>("page");
			TotalWinTxt = FindById<AbstractTextRendererNode>("totalwin_text");
		}

		public void SetPage(int pageId) {
			// For pageId 1 this posts win_1. The ids match the page constants in
			// Slot214RespinWinComponent.
			_page.PostStateMachineEvent("win" + "_" + pageId);
			_sceneObject.PostStateMachineEvent("show");
			InitAutoClose(PopupAutoCloseDelay);
		}
		
		protected override void Dispose(bool disposing) {
			_timer?.Stop();
			base.Dispose(disposing);
		}
	}
}
