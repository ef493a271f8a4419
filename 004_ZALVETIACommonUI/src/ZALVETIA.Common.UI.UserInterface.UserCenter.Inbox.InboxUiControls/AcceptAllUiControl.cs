/*
 * Shows an inbox row with an accept-all button, a count text and a line sprite stretched across
 * the gap between them. InitializeComponents finds the scene nodes by id. OnInitialize forwards
 * button clicks to OnAcceptAllButtonClicked along with the current Strategy. The Set methods write
 * the counts and reflow the line. The button's look is switched by sending the States event names
 * to its state machine, and Dispose also disposes the Strategy when disposing is true.
 */
using System;
using ZALVETIA.Common.Model;
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [DynamicSceneResource("{UserInbox}/TabContentPane/accept_all.object", AsyncStates.Sync)]
    public sealed class AcceptAllUiControl : ScrollItemUiControl, IAcceptAllUiControl
    {
        public static class States {
            public const string Up = "up";
            public const string Accepted = "accepted";
        }

        public event Action<IInboxItemHandlingStrategy> OnAcceptAllButtonClicked;
        protected ControlNode _root;
        protected NinePatchNode _lineSprite;
        protected ButtonNode _acceptAllButton;
        protected BitmapTextNode _acceptAll;
        protected BitmapTextNode _accepted;

        public IInboxItemHandlingStrategy Strategy { get; set; }

        public AcceptAllUiControl(ContainerNode root) 
            : base(root)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda reads Strategy when the click happens, so listeners receive whichever
            // strategy was assigned last.
            _acceptAllButton.Clicked += () => { OnAcceptAllButtonClicked?.Invoke(Strategy); };
        }
        
        public void SetPendingInviteCount(double value)
        {
            _acceptAll.TextRenderer.Text = value.ToCommaSeparatedString();
        }
        
        public void SetConfirmedInviteCount(double value)
        {
            _accepted.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        /// <summary>
        /// Sizes and places the line sprite between the end of the acceptAll text and the button
        /// area. Example, not accepted: root width 600, text at X 20 with width 100, and button at
        /// X 400 with width 120. The right margin is 600 - 400 - 120 = 80. The sprite width is (600
        /// - 20 - 100 - 120 - 80) / 2 = 140, and the sprite X is 20 + 100 + 140 / 2 = 190.
        /// </summary>
        public void SetPendingInvite(bool isAccepted)
        {
            _lineSprite.BoundingRect = new Rectangle(new Size(0,_lineSprite.BoundingRect.Height));
            var acceptAllTextBounds = (int)_acceptAll.TextLineRenderer.TextBounds.Width;
            var acceptAllTextPosition = (int)_acceptAll.TransformModel.Position.X;
            var rootWidth = _root.BoundingRect.Width;
            // When accepted, the accepted label's width is used in place of the button's, and the
            // right margin is taken as zero.
            var rootButtonWidth = isAccepted ? _accepted.BoundingRect.Width : _acceptAllButton.BoundingRect.Width;
            var buttonPosition = _acceptAllButton.TransformModel.Position.X;
            var rootButtonPosition = (int)(isAccepted ? 0 : rootWidth - buttonPosition - rootButtonWidth);
            var spriteWidth = (rootWidth - acceptAllTextPosition - acceptAllTextBounds - rootButtonWidth - rootButtonPosition)/2;
            _lineSprite.BoundingRect = new Rectangle(new Size(spriteWidth, _lineSprite.BoundingRect.Height));
            _lineSprite.TransformModel.Position = new Vector2D(acceptAllTextPosition + acceptAllTextBounds + _lineSprite.BoundingRect.Width/2,
                                                               _lineSprite.TransformModel.Position.Y);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Strategy.Dispose();
            }
            base.Dispose(disposing);
        }

        public void AcceptAllButton_Up()
        {
            _acceptAllButton.StateMachine.SendEvent(States.Up);
        }
        public void AcceptAllButton_Accepted()
        {
            _acceptAllButton.StateMachine.SendEvent(States.Accepted);
        }

        /// <summary>
        /// Parents are looked up before their children, and the accepted label is searched under
        /// the button rather than the root.
        /// </summary>
        protected override void InitializeComponents()
        {
            _root=_sceneObject.FindById<ControlNode>("root");
            _lineSprite=_root.FindById<NinePatchNode>("LineSprite");
            _acceptAllButton=_root.FindById<ButtonNode>("AcceptAllButton");
            _acceptAll=_root.FindById<BitmapTextNode>("acceptAll");
            _accepted=_acceptAllButton.FindById<BitmapTextNode>("accepted");
            base.InitializeComponents();
        }
    }
}
