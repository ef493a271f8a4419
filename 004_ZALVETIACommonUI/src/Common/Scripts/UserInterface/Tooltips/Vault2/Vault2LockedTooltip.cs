/*
 * A locked-vault tooltip loaded from its scene resource. The "tooltip" node and its
 * "DepositBoxLockedText" node are looked up in InitializeComponents. The tooltip is driven by
 * "hide" and "showTooltipLocked" events on that node's state machine. Level writes a number into
 * the text node, so it needs InitializeComponents to have run first.
 */
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Tooltips.Vault2
{
    [SceneResource("Tooltips/Vault2LockedTooltip/Tooltip.object")]
    public class Vault2LockedTooltip : UiControl
    {
        #region States

        public static class States
        {
            public const string Hide = "hide";
            public const string ShowTooltipLocked = "showTooltipLocked";
        }

        #endregion

        #region Properties

        protected ControlNode _tooltip;
        protected MultilineBitmapTextNode _depositBoxLockedText;

        #endregion

        #region Constructors and Destructors

        public Vault2LockedTooltip(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        #endregion

        public int Level
        {
            // Sets the number on the text renderer, not a formatted string.
            set => _depositBoxLockedText.TextRenderer.Number = value;
        }

        public Task ShowAsync()
        {
            // The returned task lets a caller await the posted show event, unlike the two methods
            // below, which send events with no task.
            return _tooltip.PostStateMachineEventAsync(States.ShowTooltipLocked);
        }

        public void Tooltip_Hide()
        {
            _tooltip.StateMachine.SendEvent(States.Hide);
        }

        public void Tooltip_ShowTooltipLocked()
        {
            _tooltip.StateMachine.SendEvent(States.ShowTooltipLocked);
        }

        protected override void InitializeComponents()
        {
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            _depositBoxLockedText = _tooltip.FindById<MultilineBitmapTextNode>("DepositBoxLockedText");

            // The node fields are assigned before the base initialization runs.
            base.InitializeComponents();
        }
    }
}
