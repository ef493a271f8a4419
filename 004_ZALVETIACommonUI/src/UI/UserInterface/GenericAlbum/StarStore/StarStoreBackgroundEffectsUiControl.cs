/*
 * Drives the star store background effect scene through two state machines: background, found at
 * the scene root, and curtain, found inside it. The void wrappers send hide, intro, idle or outro
 * to either node, and default and the four repeat events to the curtain only. The two async
 * methods post intro and outro to the background node with a cancellation token and return a Task
 * the caller can await.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.StarStore
{
    using System.Threading;
    using System.Threading.Tasks;

    using Slots.Common.Scene.Resources;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Slots.Common.Screen;
    using Monosyne.Scene.V3.Widgets;

    using Monosyne.Ext;
    
    [DynamicSceneResource("{GenericAlbum}/StarStoreBackgroundEffects/background.object")]
    public partial class StarStoreBackgroundEffectsUiControl :
        UiControl
    {
        /// <summary>
        /// The constants group the events: the first four go to both nodes, while Default and the
        /// repeat events go only to the curtain. The wrappers pass string literals and do not read
        /// these constants.
        /// </summary>
        public static class States
        {
            public const string Hide    = "hide";
            public const string Intro   = "intro";
            public const string Idle    = "idle";
            public const string Outro   = "outro";

            public const string Default = "default";

            public const string HideRepeat  = "hide_repeat";
            public const string IdleRepeat  = "idle_repeat";
            public const string IntroRepeat = "intro_repeat";
            public const string OutroRepeat = "outro_repeat";
        }

        public StarStoreBackgroundEffectsUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Despite the CurtainStates names, both async methods post to _background, not to
        /// _curtain.
        /// </summary>
        public Task CurtainStatesIntroAsync(CancellationToken cancellationToken) => this._background.PostStateMachineEventAsync("intro", cancellationToken);

        public Task CurtainStatesOutroAsync(CancellationToken cancellationToken) => this._background.PostStateMachineEventAsync("outro", cancellationToken);
    }

    public partial class StarStoreBackgroundEffectsUiControl
    {
        public void Background_Hide() => this._background.StateMachine.SendEvent("hide", null);
        public void Background_Intro() => this._background.StateMachine.SendEvent("intro", null);
        public void Background_Idle() => this._background.StateMachine.SendEvent("idle", null);
        public void Background_Outro() => this._background.StateMachine.SendEvent("outro", null);
        
        public void Curtain_Default() => this._curtain.StateMachine.SendEvent("default", null);
        public void Curtain_Hide() => this._curtain.StateMachine.SendEvent("hide", null);
        public void Curtain_Idle() => this._curtain.StateMachine.SendEvent("idle", null);
        public void Curtain_Intro() => this._curtain.StateMachine.SendEvent("intro", null);
        public void Curtain_Outro() => this._curtain.StateMachine.SendEvent("outro", null);

        /// <summary>
        /// The _repeat events are sent only to the curtain node; no background wrapper sends them.
        /// </summary>
        public void Curtain_HideRepeat() => this._curtain.StateMachine.SendEvent("hide_repeat", null);
        public void Curtain_IdleRepeat() => this._curtain.StateMachine.SendEvent("idle_repeat", null);
        public void Curtain_IntroRepeat() => this._curtain.StateMachine.SendEvent("intro_repeat", null);
        public void Curtain_OutroRepeat() => this._curtain.StateMachine.SendEvent("outro_repeat", null);

    }
    
    public partial class StarStoreBackgroundEffectsUiControl
    {
        protected ControlNode _background;
        protected ControlNode _curtain;
        /// <summary>
        /// curtain is searched under background, so background must be assigned first.
        /// </summary>
        protected override void InitializeComponents()
        {

            this._background = this._sceneObject.FindById<ControlNode>("background");
            this._curtain = this._background.FindById<ControlNode>("curtain");

            base.InitializeComponents();
        }
    }
}
