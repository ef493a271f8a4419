/*
 * Drives a holder scene object that shows a machine icon slot and a free-spins count, and switches
 * its look between a regular and a pocket layout. InitializeComponents finds the contentStates
 * node and then the icon slot and count text inside it. IconPlaceholder exposes the slot for
 * callers to fill. The state methods send event names from the nested States class to that node's
 * state machine.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.RewardsCommon;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PurchasePopup
{
    [SceneResource("UnifiedBenefitIcons/BigRewardHolders/freeSpinsRewardHolder.object")]
    public class BaseGameSkuRewardIconHolderUiControl : LayoutElementUiControl, IIconPocketStates
    {
        protected ControlNode _contentStates;
        protected ContainerNode _machineIconHolder;
        protected BitmapTextNode _freeSpinsValue;
        
        public ContainerNode IconPlaceholder => _machineIconHolder;

        public BaseGameSkuRewardIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// Converts the count with int.ToString, so 1500 shows as "1500" with no separators added
        /// here.
        /// </summary>
        public void SetFreeSpinsAmount(int amount)
        {
            _freeSpinsValue.TextRenderer.Text = amount.ToString();
        }

        /// <summary>
        /// Part of IIconPocketStates; it only forwards to ContentStates_Pocket.
        /// </summary>
        public void SetPocketState()
        {
            ContentStates_Pocket();
        }

        public void SetRegularState()
        {
            ContentStates_Regular();
        }

        public void ContentStates_Regular()
        {
            _contentStates.StateMachine.SendEvent(States.Regular);
        }

        public void ContentStates_Pocket()
        {
            _contentStates.StateMachine.SendEvent(States.Pocket);
        }

        protected override void InitializeComponents()
        {
            _contentStates = _sceneObject.FindById<ControlNode>("contentStates");
            _machineIconHolder = _contentStates.FindById<ContainerNode>("machineIconHolder");
            _freeSpinsValue = _contentStates.FindById<BitmapTextNode>("freeSpinsValue");
            
            base.InitializeComponents();
        }
        
        public static class States
        {
            public const string Regular = "regular";
            public const string Pocket = "pocket";
        }
    }
}
