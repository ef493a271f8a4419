/*
 * Shows the lift's current floor as text, switches the active-floor control between its normal and
 * glowing states, and wraps a scroll area built over the placeholder layout group.
 * InitializeComponents looks up the scene nodes. InitializeScrollArea must then run before any
 * scroll method, and each scroll method returns the scroll area's own task.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.LootLift
{
    [SceneResource("LootLift/LootLiftFloorIndicator/floorIndicator.object")]
    public class LootLiftFloorIndicatorUiControl : UiControl
    {
        private LootFloorScrollArea _scrollArea;

        /// <summary>
        /// Event names for the active-floor state machine; ActiveFloorStates_Normal and
        /// ActiveFloorStates_Glowing send these same values written as literals.
        /// </summary>
        public static class States
        {
            public const string Normal = "normal";
            public const string Glowing = "glowing";
        }

        #region ComponentAccess

        public LinearLayoutGroupNode Placeholder => _placeholder;

        protected LinearLayoutGroupNode _placeholder;

        protected ControlNode _activeFloorStates;

        protected BitmapTextNode _textBig;

        #endregion

        public LootLiftFloorIndicatorUiControl(AbstractNode node) : base(node)
        {
        }

        /// <summary>
        /// Shows only the maximum on the top floor and a fraction on any other floor: floor 3 of 10
        /// gives "3/10", and floor 10 of 10 gives "10". A current floor above the maximum still
        /// gets the fraction form.
        /// </summary>
        public void DisplayCurrentFloorNumber(int currentFloor, int maxFloor)
        {
            if (currentFloor == maxFloor)
            {
                _textBig.TextRenderer.Text = $"{maxFloor}";
            }
            else
            {
                _textBig.TextRenderer.Text = $"{currentFloor}/{maxFloor}";
            }
        }

        public void InitializeScrollArea()
        {
            // The area is built with Size.Empty, and the placeholder group holds the elements it
            // scrolls. Until this runs, the three scroll methods have no area to call into.
            _scrollArea = new LootFloorScrollArea(Game, Size.Empty, _placeholder);
        }

        public Task ScrollToIndexAsync(int index, CancellationToken token)
        {
            return _scrollArea.ScrollToElementIndexAsync(index, token);
        }

        public Task ScrollToTopAsync(CancellationToken token)
        {
            return _scrollArea.ScrollToTopAsync(token);
        }

        public Task ScrollToBottomAsync(CancellationToken token)
        {
            return _scrollArea.ScrollToBottomAsync(token);
        }

        public void ActiveFloorStates_Normal()
        {
            _activeFloorStates.StateMachine.SendEvent("normal");
        }

        public void ActiveFloorStates_Glowing()
        {
            _activeFloorStates.StateMachine.SendEvent("glowing");
        }

        protected override void InitializeComponents()
        {
            _placeholder = _sceneObject.FindById<LinearLayoutGroupNode>("placeholder");
            _activeFloorStates = _sceneObject.FindById<ControlNode>("activeFloorStates");
            // textBig is searched for inside activeFloorStates, so that node has to be found
            // first.
            _textBig = _activeFloorStates.FindById<BitmapTextNode>("textBig");
            base.InitializeComponents();
        }
    }
}
