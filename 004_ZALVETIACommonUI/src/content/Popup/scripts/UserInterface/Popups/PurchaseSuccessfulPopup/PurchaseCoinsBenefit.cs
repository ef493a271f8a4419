/*
 * A purchase-success item that shows a coin amount. PostInitialize formats the coins with
 * ToShortenedString into the text node. ExtractContainer detaches ContainerSize from the
 * size-state container and returns it, and the "bigIcon" and "smallIcon" events choose the icon
 * size.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
	[SceneResource("Popups/General/itemPurchaseCoins.object")]
	public class PurchaseCoinsBenefit : UiControl, IPurchaseBenefit
	{
		protected ControlNode _sizeStatesContainer;
		protected ContainerNode _containerSize;	
		protected BitmapTextNode _coinsText;
		
		public PurchaseCoinsBenefit(AbstractNode node) : base(node)
        {
        }

        /// <summary>
        /// Writes the coin count as text through ToShortenedString, not as a raw number.
        /// </summary>
        public void PostInitialize(long coins)
        {
	        _coinsText.TextRenderer.Text = coins.ToShortenedString();
        }

        /// <summary>
        /// Detaches ContainerSize from sizeStatesContainer with Release mode and returns it.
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
		/// CoinsText is searched inside ContainerSize, so ContainerSize is assigned before it.
		/// </summary>
		protected override void InitializeComponents()
		{			
			_sizeStatesContainer = _sceneObject					.FindById<ControlNode  >("sizeStatesContainer"	);
			_containerSize       = _sizeStatesContainer         .FindById<ContainerNode>("ContainerSize"      	);			
			_coinsText           = _containerSize               .FindById<BitmapTextNode>("CoinsText"          	);
			base.InitializeComponents();
		}		
	}
}
