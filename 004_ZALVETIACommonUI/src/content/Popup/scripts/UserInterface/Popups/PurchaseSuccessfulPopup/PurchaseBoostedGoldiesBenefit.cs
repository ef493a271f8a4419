/*
 * A purchase-success item that shows a time duration for a boosted benefit. PostInitialize turns a
 * millisecond count into interval text on the timer node. ExtractContainer detaches ContainerSize
 * from the size-state container and returns it, and the size-state events choose the "bigIcon" or
 * "smallIcon" layout.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;
using System;
using static Monosyne.Fsm.BaseStateExtension;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
	[DynamicSceneResource("Popups/General/ItemPurchaseBoostedGoldies.object")]
	public class PurchaseBoostedGoldiesBenefit : UiControl, IPurchaseBenefit
	{
		protected ControlNode           _sizeStatesContainer;
		protected ContainerNode         _containerSize;
		protected BitmapTextNode        _palaceGoldiesTimer;
		protected MultilineBitmapTextNode _palaceGoldies;

		public PurchaseBoostedGoldiesBenefit(AbstractNode rootNode) : base(rootNode)
		{
		}
		
		/// <summary>
		/// Detaches ContainerSize from sizeStatesContainer with Release mode and returns it to the
		/// caller.
		/// </summary>
		public ContainerNode ExtractContainer()
		{
			_sizeStatesContainer.RemoveChild(_containerSize, Monosyne.Components.ComponentRemoveMode.Release);
			return _containerSize;
		}
		
		/// <summary>
		/// The amount is read as milliseconds. For example, 5400000 becomes
		/// TimeSpan.FromMilliseconds of 1 hour 30 minutes before it is formatted.
		/// </summary>
		public void PostInitialize(long amount)
		{
			// TimeSpan.FromMilliseconds throws OverflowException when the value is outside the
			// range a TimeSpan can hold.
			string strTime = TimeSpan.FromMilliseconds(amount).ToLowerUnitIntervals();
			_palaceGoldiesTimer.TextRenderer.Text = strTime;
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
		/// Both text nodes are searched inside ContainerSize, which is looked up first under
		/// sizeStatesContainer.
		/// </summary>
		protected override void InitializeComponents()
		{			
			_sizeStatesContainer = _sceneObject					.FindById<ControlNode          >("sizeStatesContainer"	);
			_containerSize       = _sizeStatesContainer         .FindById<ContainerNode        >("ContainerSize"      	);			
			_palaceGoldiesTimer  = _containerSize               .FindById<BitmapTextNode       >("palaceGoldiesTimer"	);			
			_palaceGoldies       = _containerSize               .FindById<MultilineBitmapTextNode>("palaceGoldies"     	);
			base.InitializeComponents();
		}		
	}
}
