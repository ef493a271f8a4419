/*
 * Wraps the extra-set tooltip popup scene. It finds the tooltip node, two placeholders and a
 * full-screen button, then drives the tooltip through named state-machine events. Callers fill
 * TooltipTextHolder and ButtonHolder, then call ShowTooltip or EmptyTooltip, or await
 * HideTooltipAsync. A screen button click and a back navigation both reach the same CloseClicked
 * handlers, so the caller gets one close signal for either path.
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

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ExtraSet
{
    [SceneResource("ExtraSet/TooltipPopup/sceneMain.object")]
    public class ExtraSetArchivesButtonTooltipUiControl : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Adding a handler subscribes it twice, once to the button click and once to the private
        /// NavigatedBack event; removing takes it off both, so add and remove must be paired with
        /// the same delegate.
        /// </summary>
        public event Action CloseClicked
        {
            add
            {
                _screenBtn.Clicked += value;
                NavigatedBack += value;
            }
            remove
            {
                _screenBtn.Clicked -= value;
                NavigatedBack -= value;
            }
        }

        /// <summary>
        /// Only CloseClicked adds handlers here and only OnNavigateBack raises it.
        /// </summary>
        private event Action NavigatedBack;

        #region Protected and private components declarations
        protected ControlNode _tooltipPopup;  // showTooltip, hideTooltip, emptyTooltip, up
        protected RenderStatesNode _txtPlaceholder;
        protected RenderStatesNode _archiveBtnPlaceholder;
        protected ButtonNode _screenBtn;
        #endregion

        public ContainerNode TooltipTextHolder => _txtPlaceholder;
        public ContainerNode ButtonHolder => _archiveBtnPlaceholder;

        #region Constructors
        public ExtraSetArchivesButtonTooltipUiControl(ContainerNode node) : base(node)
        {
        }
        #endregion

        public void ShowTooltip()
        {
            TooltipPopup_ShowTooltip();
        }

        public void EmptyTooltip()
        {
            TooltipPopup_EmptyTooltip();
        }

        public Task HideTooltipAsync(CancellationToken cancellationToken)
        {
            // If the tooltip already rests in hideTooltip or emptyTooltip, the task returned is
            // already complete and no event is posted, so a hide after EmptyTooltip or a second
            // hide does not replay the animation.
            if (_tooltipPopup.IsInState("hideTooltip") || _tooltipPopup.IsInState("emptyTooltip"))
                return Task.CompletedTask;
            
            return _tooltipPopup.PostStateMachineEventAsync("hideTooltip", cancellationToken);
        }
        
        public override bool OnNavigateBack()
        {
            // Runs the CloseClicked handlers through NavigatedBack, and returns true whether or
            // not any handler is attached.
            NavigatedBack?.Invoke();
            return true;
        }
        
        #region States methods

        public static class States
        {
            public const string ShowTooltip = "showTooltip";
            public const string HideTooltip = "hideTooltip";
            public const string EmptyTooltip = "emptyTooltip";
            public const string Up = "up";
        }

        public void TooltipPopup_ShowTooltip()
        {
            _tooltipPopup.StateMachine.SendEvent("showTooltip");
        }
        
        public void TooltipPopup_HideTooltip()
        {
            _tooltipPopup.StateMachine.SendEvent("hideTooltip");
        }

        public void TooltipPopup_EmptyTooltip()
        {
            _tooltipPopup.StateMachine.SendEvent("emptyTooltip");
        }

        public void ScreenBtn_Up()
        {
            _screenBtn.StateMachine.SendEvent("up");
        }

        #endregion
        
        protected override void InitializeComponents()
        {
            // The other three nodes are searched under tooltipPopup, so the scene must nest them
            // there; every lookup finishes before the base initialization runs.
            _tooltipPopup = _sceneObject.FindById<ControlNode>("tooltipPopup");
            _txtPlaceholder = _tooltipPopup.FindById<RenderStatesNode>("txtPlaceholder");
            _archiveBtnPlaceholder = _tooltipPopup.FindById<RenderStatesNode>("archiveBtnPlaceholder");
            _screenBtn = _tooltipPopup.FindById<ButtonNode>("screenBtn");

            base.InitializeComponents();
        }
    }
}
