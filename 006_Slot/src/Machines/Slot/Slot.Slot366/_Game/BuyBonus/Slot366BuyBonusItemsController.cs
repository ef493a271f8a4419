/*
 * Owns the Slot366 buy-bonus items UI node. It creates the node asynchronously during
 * initialization, forwards animation and win calls to it, and disposes it with the controller. If
 * creation is cancelled, the exception is swallowed and _node stays null, so Anim and Win require
 * initialization to have completed.
 */
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.BuyBonus
{
	public class Slot366BuyBonusItemsController : ControllerBase, IBuyBonusContentItemHolder
	{
		private readonly ISlotUiControlFactory _controlFactory;
		private Slot366BuyBonusItemsUiControl _node;

		public ContainerNode Node => _node;

		public Slot366BuyBonusItemsController(ISlotUiControlFactory controlFactory)
		{
			_controlFactory = controlFactory;
		}

		protected override async Task OnInitializeAsync()
		{
			try
			{
				_node = await _controlFactory.CreateAndInitializeAsync<Slot366BuyBonusItemsUiControl>(DisposeToken);
			}
			catch (OperationCanceledException){ }
		}

		public void Anim()
		{
			_node.Items_Anim();
		}

		/// <summary>
		/// rsId is the Id of the respin mode that the interaction controller matched from the
		/// purchase result.
		/// </summary>
		public void Win(int rsId)
		{
			_node.Win(rsId);
		}

		protected override void OnStop() { }

		protected override void OnDispose()
		{
			_node?.Dispose();
		}
	}
}
