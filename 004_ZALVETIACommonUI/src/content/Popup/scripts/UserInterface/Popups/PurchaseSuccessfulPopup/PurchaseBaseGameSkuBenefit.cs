/*
 * A purchase-success item for a spins benefit. PostInitialize writes the spin amount and the
 * machine's title text. ExtractContainer then detaches the ContainerSize node from the size-state
 * container and hands it to the caller. A "bigIcon" or "smallIcon" event selects the icon size.
 */
using System;
using Slots.Common.BaseGameSku;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
	[SceneResource("Popups/General/itemPurchaseFreeSpins.object")]
	public class PurchaseBaseGameSkuBenefit : UiControl, IPurchaseBenefit
	{
		/// <summary>
		/// Gives callers the icon_placeholder node, so they can place an image inside the item.
		/// </summary>
		public ContainerNode ImagePlaceholder => _icon_placeholder;

		protected ControlNode _sizeStatesContainer;
		protected ContainerNode _containerSize;
		protected ContainerNode _icon_placeholder;		
		protected BitmapTextNode _treatPoints;		
		protected BitmapTextNode _itemPurchaseTxt;
		
		public PurchaseBaseGameSkuBenefit(AbstractNode node) : base(node)
        {
        }

        /// <summary>
        /// Expects InitializeComponents to have run. The spin count goes into the numeric renderer,
        /// not the text renderer.
        /// </summary>
        public void PostInitialize(BaseGameSkuBenefitInfo benefitInfo)
        {
	        _treatPoints.TextRenderer.Number = benefitInfo.SpinAmount;
	        // The title is read through benefitInfo.MachineLabel, so both benefitInfo and its
	        // label must be non-null.
	        _itemPurchaseTxt.TextLineRenderer.Text = benefitInfo.MachineLabel.PurchaseSuccessfulTitle;
        }
        
        /// <summary>
        /// Detaches ContainerSize from sizeStatesContainer with Release mode and returns it. After
        /// this, the size-state events no longer act on the returned node.
        /// </summary>
        public ContainerNode ExtractContainer()
        {
	        _sizeStatesContainer.RemoveChild(_containerSize, Monosyne.Components.ComponentRemoveMode.Release);
	        return _containerSize;
        }
        
        /// <summary>
		///   <para>Использовать содержимое "bigIcon".</para>
		///   <para>Способ 1: </para>
		///   <para>[Object].SizeStatesContainer_BigIcon();</para>
		///   <para> </para>
		///   <para>Способ 2: </para>
		///   <para>[NodeSelector]::sizeStatesContainer.SendEvent("bigIcon") </para>
		/// </summary>
		public static class States
		{
			public const string BigIcon = "bigIcon";
			public const string SmallIcon  = "smallIcon";
		}
		public void SizeStatesContainer_BigIcon()
		{
			_sizeStatesContainer.StateMachine.SendEvent("bigIcon");
		}
		public void SizeStatesContainer_SmallIcon()
		{
			_sizeStatesContainer.StateMachine.SendEvent("smallIcon");
		}
		/// <summary>
		/// Every lookup below sizeStatesContainer searches inside ContainerSize, so that node must
		/// be found first.
		/// </summary>
		protected override void InitializeComponents()
		{			
			_sizeStatesContainer = _sceneObject					.FindById<ControlNode   >("sizeStatesContainer"	);
			_containerSize       = _sizeStatesContainer         .FindById<ContainerNode >("ContainerSize"      	);
			_icon_placeholder    = _containerSize               .FindById<ContainerNode >("icon_placeholder"   	);			
			_treatPoints         = _containerSize               .FindById<BitmapTextNode>("TreatPoints"        	);			
			_itemPurchaseTxt     = _containerSize               .FindById<BitmapTextNode>("ItemPurchaseTxt"    	);
			base.InitializeComponents();
		}
	}
}
