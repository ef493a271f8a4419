/*
 * Holds the bonus-items UI control for the purchase popup and exposes it as Node.
 * OnInitializeAsync creates and initializes the control and swallows cancellation, so _node stays
 * null if the dispose token fires first. Anim and Win forward to the control and assume
 * initialization has finished.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus
{
    public class Slot376BuyBonusItemsController : ControllerBase, IBuyBonusContentItemHolder
    {
        private readonly ISlotUiControlFactory _controlFactory;
        
        private Slot376BuyBonusItemsUiControl _node;
        public ContainerNode Node => _node;

        public Slot376BuyBonusItemsController(ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // Uses the base DisposeToken, so disposing the controller during creation cancels
                // it and leaves _node null.
                _node = await _controlFactory.CreateAndInitializeAsync<Slot376BuyBonusItemsUiControl>(DisposeToken);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        public void Anim()
        {
            _node.Items_Anim();
        }
        
        public void Win(int freeSpinModeId)
        {
            _node.Win(freeSpinModeId);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional because creation may have been cancelled before _node was set.
            _node?.Dispose();
        }
    }
}
