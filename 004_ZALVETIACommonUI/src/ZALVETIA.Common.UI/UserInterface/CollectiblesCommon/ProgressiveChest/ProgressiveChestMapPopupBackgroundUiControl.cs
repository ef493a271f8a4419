/*
 * Controls the map backdrop of the progressive chest popup through the state machine of a single
 * "mapStates" node. The intro can be started either awaitably or as a one-way event, and hide is
 * only sent one-way.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ProgressiveChest
{
    [DynamicSceneResource("{LantavexAscension}/Map/map.object")]
    public class ProgressiveChestMapPopupBackgroundUiControl : UiControl
    {
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
        }

        protected ControlNode _mapStates;

        public ProgressiveChestMapPopupBackgroundUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Returns the task from PostStateMachineEventAsync so callers can await the intro and
        /// cancel the wait through the token; MapStates_Intro sends the same event without
        /// returning anything to wait on.
        /// </summary>
        public Task MapStatesIntroAsync(CancellationToken cancellationToken)
        {
            return _mapStates.PostStateMachineEventAsync(States.Intro, cancellationToken);
        }

        public void MapStates_Hide()
        {
            _mapStates.StateMachine.SendEvent(States.Hide);
        }

        public void MapStates_Intro()
        {
            _mapStates.StateMachine.SendEvent(States.Intro);
        }

        protected override void InitializeComponents()
        {
            // All three public methods use this node, so they need InitializeComponents to have
            // run first.
            _mapStates = _sceneObject.FindById<ControlNode>("mapStates");
            base.InitializeComponents();
        }
    }
}
