/*
 * Binds the milestone reward popup scene to typed fields and drives it through the popupStates
 * state machine with intro, outro and empty events. InitializeComponents takes popupStates and the
 * coins holder from the scene object, and the box parts, claim button, prize line, text and title
 * from inside popupStates. OnInitialize then routes both a claim-button click and a touch on the
 * popup into CollectButtonClicked. Callers fill the exposed holders, call ShowRewardPopup to play
 * the intro, and await CloseRewardPopupAsync for the outro.
 */
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Slots.Common.Scene.Resources;
using ZALVETIA.Common.UI.UserInterface.Legions.Interfaces;
using Slots.Common.StagesBase;
using System.Threading.Tasks;
using System.Threading;
using System;
using Monosyne;
namespace ZALVETIA.Common.UI.UserInterface.Legions
{
    [SceneResourceAttribute("Legions/SimpleMilestonePopup/scene.object", AsyncStates.Ready)]
    public class LegionsMilestoneRewardPopup : PopupV3Layout<Unit>, ILegionsRewardPopup, IContentViewWithResult<Unit>
    {
        protected ControlNode _popupStates;
        protected ControlNode _coinsAnimationHolder;
        protected ContainerNode _boxBodyHolder;
        protected ContainerNode _boxCoverHolder;
        protected ButtonNode _claimBtn;
        protected LinearLayoutGroupNode _prizeLine;
        protected RenderStatesNode _textHolder;
        protected RenderStatesNode _titleHolder;
        
        /// <summary>
        /// Raised both by the claim button and by the TouchEvent handler, so subscribers hear of a
        /// collect from either source.
        /// </summary>
        public event System.Action CollectButtonClicked;
        
        public LegionsMilestoneRewardPopup (ContainerNode node) : base(node)
        {
        }
        
        /// <summary>
        /// Exposes the prize line layout group under a different name. Like the getters below, it
        /// returns null until InitializeComponents has run.
        /// </summary>
        public LinearLayoutGroupNode RewardsHolder {
            get {
                return _prizeLine;
            }
        }
        
        public RenderStatesNode TextHolder {
            get {
                return _textHolder;
            }
        }
        
        public RenderStatesNode TitleHolder {
            get {
                return _titleHolder;
            }
        }
        
        public ContainerNode BoxBodyHolder {
            get {
                return _boxBodyHolder;
            }
        }
        
        public ContainerNode BoxCoverHolder {
            get {
                return _boxCoverHolder;
            }
        }
        
        public ContainerNode CoinsAnimationHolder {
            get {
                return _coinsAnimationHolder;
            }
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lambda is not kept in a variable, so this subscription cannot be removed later.
            _claimBtn.Clicked += () =>
            {
                CollectButtonClicked?.Invoke();
            };
            // The touchable area is set from the rectangle of the current projection planes, so
            // the popup takes touches across the whole projected view, not just its visible panel.
            TouchableArea = RectangleF.ToRectangle(Game.RenderContext.DeviceContext.ProjectionState.Description.Planes);
            TouchEvent += (_, touchEvent) =>
            {
                // Only Monosyne.Events.TouchEvent instances raise CollectButtonClicked; other
                // events arriving through TouchEvent are ignored.
                if (touchEvent is Monosyne.Events.TouchEvent)
                {
                    CollectButtonClicked?.Invoke();
                }
            };
        }
        
        /// <summary>
        /// Starts the intro and returns at once. Closing is the awaitable step, so callers can wait
        /// for the outro before removing the popup.
        /// </summary>
        public void ShowRewardPopup()
        {
            PopupStates_Intro();
        }
        
        /// <summary>
        /// Returns the task from posting outro instead of awaiting it here, so completion and
        /// cancellation are observed by the caller.
        /// </summary>
        public Task CloseRewardPopupAsync(CancellationToken token)
        {
            return _popupStates.PostStateMachineEventAsync("outro", token);
        }
        
        public void PopupStates_Empty()
        {
            _popupStates.StateMachine.SendEvent("empty");
        }
        
        public void PopupStates_Intro()
        {
            _popupStates.StateMachine.SendEvent("intro");
        }
        
        public void PopupStates_Outro()
        {
            _popupStates.StateMachine.SendEvent("outro");
        }
        
        public void ClaimBtn_Up()
        {
            _claimBtn.StateMachine.SendEvent("up");
        }
        
        /// <summary>
        /// popupStates is resolved before its children are searched. coinsAnimationHolder is taken
        /// from the scene object, not from inside popupStates.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _coinsAnimationHolder = _sceneObject.FindById<ControlNode>("coinsAnimationHolder");
            _boxBodyHolder = _popupStates.FindById<ContainerNode>("boxBodyHolder");
            _boxCoverHolder = _popupStates.FindById<ContainerNode>("boxCoverHolder");
            _claimBtn = _popupStates.FindById<ButtonNode>("claimBtn");
            _prizeLine = _popupStates.FindById<LinearLayoutGroupNode>("prizeLine");
            _textHolder = _popupStates.FindById<RenderStatesNode>("textHolder");
            _titleHolder = _popupStates.FindById<RenderStatesNode>("titleHolder");
            base.InitializeComponents();
        }
        
        /// <summary>
        /// Lists the event names. The send methods use matching literals, so both must change
        /// together.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
        }
    }
}
