/*
 * Shows a coin dozer inbox row with a title, a formatted message, a collect button and a logo node
 * that can switch between default and icon states. InitializeComponents resolves the nodes by id.
 * OnInitialize routes collect clicks to OnClaimClicked with the Strategy current at click time.
 * SetTextData fills the two texts. IconHolder exposes the container inside the logo node so other
 * code can place content there.
 */
using System;
using ZALVETIA.Common.Model;
using ZALVETIA.Common.Model.Utils;
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [DynamicSceneResource("{UserInbox}/InboxPopup/coinDozer.object", AsyncStates.Sync)]
    [NotUniquePerMoment(10)]
    public class CoinDozerInboxUiControl : ScrollItemUiControl, IInboxUiControl
    {
        public static class States {
            public const string Default = "default";
            public const string Icon = "icon";
            public const string Up = "up";
            public const string Disabled = "disabled";
        }

        public event Action<IInboxItemHandlingStrategy> OnClaimClicked;
        protected ControlNode _root;
        protected ControlNode _coinDozerLogoStates;
        protected ButtonNode _collectBtn;
        protected BitmapTextNode _message;
        protected BitmapTextNode _title;
        protected ContainerNode _coinDozerIconHolder;

        public ContainerNode IconHolder => _coinDozerIconHolder;

        public CoinDozerInboxUiControl(ContainerNode root) 
            : base(root)
        {
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _collectBtn.Clicked +=() =>
            {
                
                OnClaimClicked?.Invoke(Strategy); 
            };
        }
        
        public IInboxItemHandlingStrategy Strategy { get; set; }
        
        /// <summary>
        /// The message is a composite format string whose {0} is replaced by entityValue in
        /// comma-separated form; a message that refers to {1} or higher makes string.Format throw a
        /// FormatException.
        /// </summary>
        public void SetTextData(string title, string message, double entityValue)
        {
            _title.TextRenderer.Text = title;
            _message.TextRenderer.Format = string.Format(message, entityValue.ToCommaSeparatedString());
        }

        public void CoinDozerLogoStates_Default()
        {
            _coinDozerLogoStates.StateMachine.SendEvent(States.Default);
        }
        public void CoinDozerLogoStates_Icon()
        {
            _coinDozerLogoStates.StateMachine.SendEvent(States.Icon);
        }
        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Collect button state events: up and disabled are the only ones this control sends to it.
        /// </summary>
        public void CollectBtn_Disabled()
        {
            _collectBtn.StateMachine.SendEvent(States.Disabled);
        }

        protected override void InitializeComponents()
        {
            _root=_sceneObject.FindById<ControlNode>("root");
            _coinDozerLogoStates=_root.FindById<ControlNode>("coinDozerLogoStates");
            _collectBtn=_root.FindById<ButtonNode>("collectBtn");
            _message=_root.FindById<BitmapTextNode>("message");
            _title=_root.FindById<BitmapTextNode>("title");
            // The icon holder is searched inside the logo states node, so that node must be found
            // first.
            _coinDozerIconHolder=_coinDozerLogoStates.FindById<ContainerNode>("coinDozerIconHolder");
            base.InitializeComponents();
        }
    }
}
