/*
 * End-of-free-spins popup that shows the spin count and total win, plays a win, lose or custom
 * state, and then may close itself. InitializeComponents resolves scene nodes by id, each lookup
 * nested inside the node found before it. OnInitialize then locates the page node whose state
 * machine receives the result events. After a state's task completes, TryClose closes the popup
 * only when there is no visible close button; otherwise the close button's click handler calls
 * Close.
 */
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common.Utils.Machines;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.DynamicAssets.End
{
    [SceneResource("SlotFreeSpins/Popups/fsWin_0.object")]
    public class FreeSpinsEndWithDynamicAssetsPopup : FreeSpinsDynamicAssetsPopupBase
    {

        public static class States
        {
            public const string Up = "up";
        }

        private ControlNode _page;

        protected RenderStatesNode _anim;
        protected LinearLayoutGroupNode _background_holder;
        protected ButtonNode _closeBtn_holder;
        protected ContainerNode _spinAmount_holder;
        protected ContainerNode _winAmount_holder;
        protected ControlNode _controlNode_background;
        protected ControlNode _controlNode_closeBtn;
        protected SpriteNode _background;
        protected SpriteNode _closeBtn;

        protected override ContainerNode BackgroundImageContainer => _controlNode_background;

        protected override ContainerNode CloseButtonImageContainer => _controlNode_closeBtn;

        protected override AbstractButtonNode CloseButton => _closeBtn_holder;

        public ContainerNode SpinAmountHolder => _spinAmount_holder;

        public TtfTextNode2 SpinAmountText { get; set; }

        public ContainerNode WinAmountHolder => _winAmount_holder;

        public TtfTextNode2 WinAmountText { get; set; }

        public FreeSpinsEndWithDynamicAssetsPopup(ContainerNode node, TtfTextNodeFactory nodeFactory)
            : base(node, nodeFactory)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Falls back to the first ControlNode of the scene when no node has the id "page";
            // ShowStateAsync posts every result state to this node.
            _page = _sceneObject.FindById<ControlNode>("page") ?? _sceneObject.FindByType<ControlNode>().FirstOrDefault();

            Subscribe();
        }

        private void Subscribe()
        {
            // Close is attached in addition to the base class's click-sound handler, so a click
            // both plays the sound and closes the popup.
            _closeBtn_holder.Clicked += Close;
        }

        public void SetFreeSpinCount(int count)
        {
            // SpinAmountText is a settable property that the owner must assign before this runs;
            // nothing in this class creates it.
            SpinAmountText.TextRenderer.Text = count.ToString();
        }

        public void SetWinAmount(double amount)
        {
            WinAmountText.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        #region Actions

        /// <summary>
        /// Because the method is async void, callers cannot await the animation. TryClose runs only
        /// after the task from posting "win" completes.
        /// </summary>
        public virtual async void ShowWinState()
        {
            await ShowStateAsync("win");
            TryClose();
        }

        public virtual async void ShowLoseState()
        {
            await ShowStateAsync("lose");
            TryClose();
        }

        #endregion

        #region State machine functionality

        /// <summary>
        /// The result state is posted to _page, not to the scene root, and uses the popup's
        /// cancellation token.
        /// </summary>
        protected Task ShowStateAsync(string stateId)
        {
            return _page.PostStateMachineEventAsync(stateId, _cancelationToken);
        }
        
        public async void ShowCustomState(string stateId)
        {
            _page.VerifyStateMachineState(stateId);
            await ShowStateAsync(stateId);
            TryClose();
        }

        protected void TryClose()
        {
            // A visible close button leaves dismissal to the player. With the button hidden, the
            // popup closes itself: for example, if closeBtn_holder is hidden, ShowLoseState closes
            // as soon as "lose" finishes.
            if (_closeBtn_holder == null || _closeBtn_holder.Hidden)
            {
                Close();
            }
        }

        #endregion

        public void CloseBtnHolder_Up()
        {
            // Sends "up" to the close button's own state machine, which is separate from the page
            // state machine used for result states.
            _closeBtn_holder.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Lookups are nested: the holders are searched under anim, the control nodes under
            // their holders, and the sprites under the control nodes. Renaming or moving a node in
            // the scene therefore breaks every lookup below it.
            _anim = _sceneObject.FindById<RenderStatesNode>("anim");
             _background_holder = _anim.FindById<LinearLayoutGroupNode>("background_holder");
            _closeBtn_holder = _anim.FindById<ButtonNode>("closeBtn_holder");
            _spinAmount_holder = _anim.FindById<ContainerNode>("spinAmount_holder");
            _winAmount_holder = _anim.FindById<ContainerNode>("winAmount_holder");
             _controlNode_background = _background_holder.FindById<ControlNode>("controlNode_background");
            _controlNode_closeBtn = _closeBtn_holder.FindById<ControlNode>("controlNode_closeBtn");
            _background = _controlNode_background.FindById<SpriteNode>("background");
            _closeBtn = _controlNode_closeBtn.FindById<SpriteNode>("closeBtn");

            // Base initialization runs only after every field here has been assigned.
            base.InitializeComponents();
        }
    }
}
