/*
 * Start-of-free-spins popup that shows the awarded spin count and plays an intro state before
 * closing. It uses the same nested node lookup and close-button rule as the end popup, but it
 * posts every state event to the scene root rather than to a page node. A close-button click runs
 * Hide, which plays "hide" and then closes. Without a visible close button, states close the popup
 * themselves through TryClose.
 */
using System.Threading.Tasks;
using Slots.Common.Scene.Resources;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.DynamicAssets.Start
{
    [SceneResource("SlotFreeSpins/Popups/fsStart_0.object")]
    public class FreeSpinsStartWithDynamicAssetsPopup : FreeSpinsDynamicAssetsPopupBase
    {

        public static class States
        {
            public const string Up = "up";
        }

        protected RenderStatesNode _anim;
        protected LinearLayoutGroupNode _background_holder;
        protected ButtonNode _closeBtn_holder;
        protected ContainerNode _spinAmount_holder;
        protected ControlNode _controlNode_background;
        protected ControlNode _controlNode_closeBtn;
        protected SpriteNode _background;
        protected SpriteNode _closeBtn;

        protected override ContainerNode BackgroundImageContainer => _controlNode_background;

        protected override ContainerNode CloseButtonImageContainer => _controlNode_closeBtn;

        protected override AbstractButtonNode CloseButton => _closeBtn_holder;

        public ContainerNode SpinAmountHolder => _spinAmount_holder;

        public TtfTextNode2 SpinAmountHolderText { get; set; }
        
        public FreeSpinsStartWithDynamicAssetsPopup(ContainerNode node, TtfTextNodeFactory nodeFactory)
            : base(node, nodeFactory)
        {
        }

        protected override void OnInitialize()
        {
            
            base.OnInitialize();

            Subscribe();
        }

        private void Subscribe()
        {
            // A missing close button is tolerated here; the base class's sound handler is attached
            // separately.
            if (_closeBtn_holder != null)
            {
                _closeBtn_holder.Clicked += Hide;
            }
        }

        #region Actions

        public virtual async void ShowDefaultState()
        {
            // Waits for the "freespins" state's task before deciding whether the popup closes
            // itself.
            await ShowStateAsync("freespins");
            TryClose();
        }

        #endregion
        
        public void SetFreeSpinsCount(int count)
        {
            SpinAmountHolderText.TextRenderer.Text = count.ToString();
        }

        #region State machine functionality

        protected Task ShowStateAsync(string stateId)
        {
            // Posts to _sceneObject directly; ShowCustomState makes the same call after its debug
            // check.
            return _sceneObject.PostStateMachineEventAsync(stateId, _cancelationToken);
        }

        public virtual async void Hide()
        {
            // Close waits for the "hide" state's task, so the exit animation finishes before the
            // popup closes.
            await ShowStateAsync("hide");
            Close();
        }
        
        public async void ShowCustomState(string stateId)
        {
            // This check is only a debugging aid: in a normal run it does nothing, and any id is
            // posted.
            VerifyCanShowCustomState(stateId);
            await _sceneObject.PostStateMachineEventAsync(stateId, _cancelationToken);
            TryClose();
        }

        private void VerifyCanShowCustomState(string stateId)
        {
            // Scene objects that are not ControlNodes skip the check entirely.
            var node = _sceneObject as ControlNode;
            if (node != null)
            {
                // Breaks into the debugger only while one is attached and only when the state
                // machine is null or has no state with this id. Execution then continues, and the
                // event is posted anyway.
                if (node.StateMachine?.FindStateById(stateId) == null
                    && System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }

        protected void TryClose()
        {
            // Same rule as in ShowDefaultState: a visible close button leaves closing to Hide.
            if (_closeBtn_holder == null || _closeBtn_holder.Hidden)
            {
                Close();
            }
        }

        #endregion

        public void CloseBtnHolder_Up()
        {
            // Drives the close button's own state machine, not the scene root that receives the
            // other state events.
            _closeBtn_holder.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found before it, so the chain from anim through
            // the holders and control nodes to the sprites must match the scene tree.
            _anim = _sceneObject.FindById<RenderStatesNode>("anim");
            _background_holder = _anim.FindById<LinearLayoutGroupNode>("background_holder");
            _closeBtn_holder = _anim.FindById<ButtonNode>("closeBtn_holder");
            _spinAmount_holder = _anim.FindById<ContainerNode>("spinAmount_holder");
            _controlNode_background = _background_holder.FindById<ControlNode>("controlNode_background");
            _controlNode_closeBtn = _closeBtn_holder.FindById<ControlNode>("controlNode_closeBtn");
            _background = _controlNode_background.FindById<SpriteNode>("background");
            _closeBtn = _controlNode_closeBtn.FindById<SpriteNode>("closeBtn");

            base.InitializeComponents();
        }
    }
}
