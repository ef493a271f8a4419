/*
 * Background effects for the recompletion popup, driven entirely through the state machine of one
 * node named background. Each Background_ method sends the event of the same name at once. The
 * three _Async variants post idle, intro or outro and return a task the caller can await or
 * cancel. The repeat states have only the immediate form.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.RecompletionPopup
{
    [DynamicSceneResource("{GenericAlbum}/RecompletionPopupBackgroundEffects/background.object", AsyncStates.WaitFinish)]
    public class RecompletionPopupBackgroundEffectsControl : UiControl
    {
        protected ControlNode _background = null!; /* generated */

        public RecompletionPopupBackgroundEffectsControl(ContainerNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Event names for the background node, and each must match an event in background.object.
        /// The repeat names are separate events, not flags on the plain ones.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Hide = "hide";
            public const string Idle = "idle";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string HideRepeat = "hide_repeat";
            public const string IdleRepeat = "idle_repeat";
            public const string IntroRepeat = "intro_repeat";
            public const string OutroRepeat = "outro_repeat";
        }
        public  void Background_Default()
        {
            _background.StateMachine.SendEvent(States.Default);
        }
        
        public  void Background_Hide()
        {
            _background.StateMachine.SendEvent(States.Hide);
        }
        
        public  void Background_Idle()
        {
            _background.StateMachine.SendEvent(States.Idle);
        }
        
        public  void Background_Intro()
        {
            _background.StateMachine.SendEvent(States.Intro);
        }
        
        public  void Background_Outro()
        {
            _background.StateMachine.SendEvent(States.Outro);
        }
        
        public  void Background_HideRepeat()
        {
            _background.StateMachine.SendEvent(States.HideRepeat);
        }
        
        public  void Background_IdleRepeat()
        {
            _background.StateMachine.SendEvent(States.IdleRepeat);
        }
        
        public  void Background_IntroRepeat()
        {
            _background.StateMachine.SendEvent(States.IntroRepeat);
        }
        
        public  void Background_OutroRepeat()
        {
            _background.StateMachine.SendEvent(States.OutroRepeat);
        }
            
            
        /// <summary>
        /// With the default token the returned task cannot be cancelled; any other token is passed
        /// straight to PostStateMachineEventAsync.
        /// </summary>
        public  Task Background_Idle_Async(CancellationToken token = default)
        {
            return _background.PostStateMachineEventAsync(States.Idle, token);
        }
        
        public  Task Background_Intro_Async(CancellationToken token = default)
        {
            return _background.PostStateMachineEventAsync(States.Intro, token);
        }
        
        public  Task Background_Outro_Async(CancellationToken token = default)
        {
            return _background.PostStateMachineEventAsync(States.Outro, token);            
        }
            
            
        protected override void InitializeComponents()
        {
            // This is the only node this control uses, and every method above dereferences it, so
            // none of them may be called before this lookup.
            _background = _sceneObject.FindById<ControlNode>("background");
            base.InitializeComponents();
        }
    }
}
