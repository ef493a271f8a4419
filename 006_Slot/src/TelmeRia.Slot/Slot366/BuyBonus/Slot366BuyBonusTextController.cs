/*
 * Creates the buy bonus text control asynchronously on initialization and exposes it as a content
 * node for the purchase popup, with a call to dim its colour.
 */
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder;
using Monosyne.Scene.V3;
using System;
using System.Threading.Tasks;


namespace TelmeRia.Slot.Slot.Slot366.BuyBonus
{
    public class Slot366BuyBonusTextController : ControllerBase, IBuyBonusContentItemHolder
    {
        private readonly ISlotUiControlFactory _controlFactory;

        private Slot366BuyBonusTextUiControl _node;
        public ContainerNode Node => _node;

        public Slot366BuyBonusTextController(ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        protected override async Task OnInitializeAsync()
        {
            // Cancellation during creation is swallowed and leaves the node null; Node then
            // returns null and Dim would throw.
            try
            {
                _node = await _controlFactory
                    .CreateAndInitializeAsync<Slot366BuyBonusTextUiControl>(DisposeToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Dim()
        {
            _node.TextColor_Dim();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional because creation may have been cancelled or not yet finished.
            _node?.Dispose();
        }
    }
}
