/*
 * Wraps the album completed-set popup scene, loaded through a path with a braced {GenericAlbum}
 * segment. It follows the same pattern as the completed-feature popup. popupStates moves through
 * empty, show, idle and hide by synchronous or awaitable posted events. SetGroupReward writes the
 * coin text, and collect clicks surface as OnCollectButtonClicked. Back navigation is answered
 * with true and raises no event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.GroupCompletePopup
{
    [DynamicSceneResource("{GenericAlbum}/CompletedSetPopUp/scene.object")]
    public class GenericAlbumSetCompletePopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Raised only through the handler attached in OnInitialize and read at click time, so
        /// handlers may be added at any point after construction.
        /// </summary>
        public event Action OnCollectButtonClicked;
        
        #region Protected and private components declarations
        protected ControlNode _popupStates;  // empty, show, idle, hide, up, disabled
        protected RenderStatesNode _btn;
        protected BitmapTextNode _reward;
        protected ButtonNode _collectBtn;
        #endregion

        public ContainerNode PopupStates => _popupStates;

        #region Constructors
        public GenericAlbumSetCompletePopup(ContainerNode node) : base(node)
        {
        }
        #endregion
        
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Requires _collectBtn to have been assigned by InitializeComponents before this runs;
            // without it the subscription throws.
            _collectBtn.Clicked += () =>
            {
                OnCollectButtonClicked?.Invoke();
            };
        }
        
        public void SetGroupReward(long coinsAmount)
        {
            // Overwrites the previous amount on each call; the text comes from the
            // ToCommaSeparatedString extension.
            _reward.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        public override bool OnNavigateBack()
        {
            // Returns true without raising any event, so a back press sends callers no signal,
            // unlike the tooltip control, whose back navigation fires its close handlers.
            return true;
        }

        #region States methods

        public static class States
        {
            public const string Empty = "empty";
            public const string Show = "show";
            public const string Idle = "idle";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Disabled = "disabled";
        }

        public void PopupStates_Empty()
        {
            _popupStates.StateMachine.SendEvent("empty");
        }
        
        public void PopupStates_Show()
        {
            _popupStates.StateMachine.SendEvent("show");
        }

        public void PopupStates_Idle()
        {
            _popupStates.StateMachine.SendEvent("idle");
        }

        public void PopupStates_Hide()
        {
            _popupStates.StateMachine.SendEvent("hide");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent("up");
        }

        public void CollectBtn_Disabled()
        {
            _collectBtn.StateMachine.SendEvent("disabled");
        }

        #endregion

        #region Async State machine methods
        
        /// <summary>
        /// Awaitable counterpart of PopupStates_Show: the task comes from
        /// PostStateMachineEventAsync, and the default token can never be cancelled.
        /// </summary>
        public Task PopupStates_Show_Async(CancellationToken token = default)
        {
            return _popupStates.PostStateMachineEventAsync("show", token);
        }
        
        public Task PopupStates_Idle_Async(CancellationToken token = default)
        {
            return _popupStates.PostStateMachineEventAsync("idle", token);
        }

        public Task PopupStates_Hide_Async(CancellationToken token = default)
        {
            return _popupStates.PostStateMachineEventAsync("hide", token);
        }
        
        #endregion

        protected override void InitializeComponents()
        {
            // The button container and the reward text are found under popupStates and collectBtn
            // under btn, all before the base initialization runs.
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _btn = _popupStates.FindById<RenderStatesNode>("btn");
            _reward = _popupStates.FindById<BitmapTextNode>("reward");
            _collectBtn = _btn.FindById<ButtonNode>("collectBtn");

            base.InitializeComponents();
        }
    }
}
