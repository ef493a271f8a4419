/*
 * Shows an inbox row whose collect button sits inside a content node; clicking it raises
 * OnCollectButtonClicked with the current Strategy, and DailyQuestCollectBtn_Up sends the up event
 * to the button's state machine.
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
    [DynamicSceneResource("{UserInbox}/TabContentPane/bingeBarPoints.object", AsyncStates.Sync)]
    public class Challenges2BarPointsUiControl : ScrollItemUiControl, IInboxUiControl
    {
        public static class States {
            public const string Up = "up";
        }
        
        public event Action<IInboxItemHandlingStrategy> OnCollectButtonClicked;

        protected ControlNode _root;
        protected ControlNode _content;
        protected ButtonNode _dailyQuestCollectBtn;

        public IInboxItemHandlingStrategy Strategy { get; set; }
        
        public Challenges2BarPointsUiControl(ContainerNode root) 
            : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _dailyQuestCollectBtn.Clicked += () => { OnCollectButtonClicked?.Invoke(Strategy); };
        }
        
        /// <summary>
        /// Up is the only event name defined in States for this control.
        /// </summary>
        public void DailyQuestCollectBtn_Up()
        {
            _dailyQuestCollectBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Lookups run root, then content, then the button, since each search is scoped to the
            // node found before it; reordering them would search through a null field.
            _root=_sceneObject.FindById<ControlNode>("root");
            _content=_root.FindById<ControlNode>("content");
            _dailyQuestCollectBtn=_content.FindById<ButtonNode>("dailyQuestCollectBtn");
            base.InitializeComponents();
        }
    }
}
