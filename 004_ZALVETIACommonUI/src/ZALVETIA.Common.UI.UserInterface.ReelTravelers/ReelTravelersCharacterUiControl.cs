/*
 * Controls the animated hero character scene, whose state machine lives on the heroStates node.
 * Show and Hide return tasks from PostStateMachineEventAsync, so callers can wait for a
 * transition. The HeroStates_ methods send an event and return at once.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
    [DynamicSceneResource("Anim_AdventureQuests/{ReelTravelers}{Hero}/hero.object")]
    public class ReelTravelersCharacterUiControl : UiControl
    {
        protected ControlNode _heroStates;

        public ReelTravelersCharacterUiControl(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Posts Hide and waits for it, then posts Default, so the reset to Default is only posted
        /// after the hide step's task completes. The same token is passed to both posts.
        /// </summary>
        public async Task Hide(CancellationToken token)
        {
            await _heroStates.PostStateMachineEventAsync(States.Hide, token);
            await _heroStates.PostStateMachineEventAsync(States.Default, token);
        }

        /// <summary>
        /// Returns the posted Appear task directly rather than awaiting it here.
        /// </summary>
        public Task Show(CancellationToken token)
        {
            return _heroStates.PostStateMachineEventAsync(States.Appear, token);
        }
        
        public void HeroStates_Default() => _heroStates.StateMachine.SendEvent(States.Default);
        public void HeroStates_Appear() => _heroStates.StateMachine.SendEvent(States.Appear);
        public void HeroStates_Idle() => _heroStates.StateMachine.SendEvent(States.Idle);
        public void HeroStates_Hide() => _heroStates.StateMachine.SendEvent(States.Hide);
        public void HeroStates_Idle2() => _heroStates.StateMachine.SendEvent(States.Idle2);

        protected override void InitializeComponents()
        {
            // This is the only node the control drives; Show, Hide and every HeroStates_ method
            // use it.
            _heroStates = _sceneObject.FindById<ControlNode>("heroStates");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Default = "default";
            public const string Appear = "appear";
            public const string Idle = "idle";
            public const string Hide = "hide";
            public const string Idle2 = "idle2";
        }
    }
}
