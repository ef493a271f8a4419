/*
 * Shows an inbox row with a play-video button: InitializeComponents finds the root and playBtn
 * nodes by id, and OnInitialize forwards each click to OnPlayVideoButtonClicked with the Strategy.
 */
using System;
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne.Fsm;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [DynamicSceneResource("{UserInbox}/TabContentPane/videoAds2.object", AsyncStates.Sync)]
    public class AdvertisingUiControl : ScrollItemUiControl, IInboxUiControl
    {
        public static class States {
            public const string Up = "up";
        }

        public event Action<IInboxItemHandlingStrategy> OnPlayVideoButtonClicked;
        protected ControlNode _root;
        protected ButtonNode _playBtn;

        public IInboxItemHandlingStrategy Strategy { get; set; }

        public AdvertisingUiControl(ContainerNode root) 
            : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Strategy is read at click time, so listeners get the value current then, which is
            // null if it was never set.
            _playBtn.Clicked += () => { OnPlayVideoButtonClicked?.Invoke(Strategy); };
        }
       
        public void PlayBtn_Up()
        {
            _playBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // The root has to be resolved first because playBtn is searched for under it.
            _root=_sceneObject.FindById<ControlNode>("root");
            _playBtn=_root.FindById<ButtonNode>("playBtn");
            base.InitializeComponents();
        }
    }
}
