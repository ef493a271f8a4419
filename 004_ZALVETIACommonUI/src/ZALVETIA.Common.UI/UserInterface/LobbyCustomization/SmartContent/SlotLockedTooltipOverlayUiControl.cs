/*
 * Tooltip for a locked slot icon that shows the unlock level in a text node and appears by moving
 * its state node from "empty" to "show". Level must be set only after InitializeComponents has
 * found the text node.
 */
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    [SceneResource("LobbyCustomization/SlotIcon/LockedTooltip.object", AsyncStates.Sync)]
    [NotUniquePerMoment(300)]
    public class SlotLockedTooltipOverlayUiControl : UiControl
    {
        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
        }

        protected ControlNode _levelTooltipStates;
        protected BitmapTextNode _unlockLevelText;
        /// <summary>
        /// Write-only; the integer is written as its plain ToString text, with no other formatting.
        /// </summary>
        public int Level
        {
            set => _unlockLevelText.TextRenderer.Text = value.ToString();
        }

        public SlotLockedTooltipOverlayUiControl(ContainerNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// The "show" event is posted only from the "empty" state, so a call while already shown or
        /// moving returns a completed task and does not replay the animation.
        /// </summary>
        public Task ShowAsync(CancellationToken token)
        {
            if (_levelTooltipStates.IsInState(States.Empty))
                return _levelTooltipStates.PostStateMachineEventAsync("show", token).WithCancellation(token);
            return Task.CompletedTask;
        }

        /// <summary>
        /// These literals must match States.Empty and States.Show.
        /// </summary>
        public void LevelTooltipStates_Empty() => _levelTooltipStates.StateMachine.SendEvent("empty");
        public void LevelTooltipStates_Show() => _levelTooltipStates.StateMachine.SendEvent("show");

        protected override void InitializeComponents()
        {
            _levelTooltipStates = _sceneObject.FindById<ControlNode>("levelTooltipStates");
            // The text node is searched inside levelTooltipStates, so that lookup has to come
            // first.
            _unlockLevelText = _levelTooltipStates.FindById<BitmapTextNode>("unlockLevelText");
            base.InitializeComponents();
        }
    }
}
