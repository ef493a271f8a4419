/*
 * Plays the footer win animation for one collected frenzy icon. A win-animation control is created
 * under the footer's win holder. While its show event plays, the footer win amount counts up by
 * the icon's price over the configured duration, and then the control is destroyed.
 * CollectableFooterAnimationUiControl wraps the scene object loaded for that control and drives it
 * through a state machine event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon;
using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Provider;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Footer {
	public class CollectableFooterAnimationController : ICollectableFooterAnimationController {
		private readonly ISlotUiControlFactory _controlFactory;
		private readonly IFooterWinAmountController _footerWinAmountController;
		private readonly ICollectableFrenzyIconViewProvider _frenzyIconViewProvider;
		private readonly ISpinStopFooter _footer;
		private readonly IFrenzyCollectConfig _frenzyCollectConfig;

		public CollectableFooterAnimationController(ISlotUiControlFactory controlFactory, IFooterWinAmountController footerWinAmountController, 
			ICollectableFrenzyIconViewProvider frenzyIconViewProvider, IFrenzyCollectConfig frenzyCollectConfig, ISpinStopFooter footer) {
			_controlFactory = controlFactory;
			_footerWinAmountController = footerWinAmountController;
			_frenzyIconViewProvider = frenzyIconViewProvider;
			_frenzyCollectConfig = frenzyCollectConfig;
			_footer = footer;
		}

		/// <summary>
		/// Awaits both the animation and the counter, so callers resume only after the longer of
		/// the two ends; the same token reaches both.
		/// </summary>
		public async Task AwardIconAsync(CollectableFrenzyIconController frenzyIcon, CancellationToken token) {
			// SlotFooter may be null, in which case holder is null and the removal in the finally
			// block is skipped.
			var holder = _footer.SlotFooter?.WinHolder;
			var animationNode = await _controlFactory.CreateAndInitializeAsync<CollectableFooterAnimationUiControl>(holder, token);
			
			var prevValue = _footerWinAmountController.CurrentWinAmount;
			// The target is the footer's current amount plus the price looked up by the icon's
			// DrawableIndex. For example, a shown win of 500 and an icon price of 120 give 620,
			// which the counter reaches over FooterWinDuration.
			var finalValue = prevValue + _frenzyIconViewProvider.GetPrice(frenzyIcon.DrawableIndex);

			// The control is created before the try, so a failure while creating it leaves nothing
			// to remove. Once it exists, it is destroyed whether the animation completes, fails or
			// is cancelled.
			try {
				await Task.WhenAll(animationNode.ShowAsync(token), _footerWinAmountController.SetAmountAsync(finalValue, _frenzyCollectConfig.FooterWinDuration, token));
			} finally {
			
				holder?.RemoveChild(animationNode, ComponentRemoveMode.Destroy);
			}
		}
	}
	
	[SlotResource("slot/frenzy/winAnim.object")]
	public class CollectableFooterAnimationUiControl : UiControl {
		private ControlNode _controlNode;
		public CollectableFooterAnimationUiControl(AbstractNode rootNode) : base(rootNode) {
		}

		protected override void InitializeComponents() {
			base.InitializeComponents();
			
			// _sceneObject is cast directly, so a root object that is not a ControlNode throws
			// here during initialization.
			_controlNode = (ControlNode)_sceneObject; 
		}
		
		public Task ShowAsync(CancellationToken token) {
			return _controlNode.PostStateMachineEventAsync("show", token).WithCancellation(token);
		}
	}
}
