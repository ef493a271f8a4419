/*
 * Wraps the status-point scene object as a benefit tile showing a point total and, optionally, a
 * tier badge in PrContainer. InitializeComponents resolves the nodes. PostInitialize writes the
 * points and either selects the tier state or hides the badge. ExtractContainer detaches
 * ContainerSize for the caller. Size is switched by bigIcon and smallIcon events, and seven
 * methods send fixed tier events to the PrContainer state machine.
 */
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    [global::Slots.Common.Scene.Resources.SceneResource("Popups/General/itemPurchaseStatusPoint.object")]
    public class PurchaseStatusPointBenefit : UiControl, IPurchaseBenefit
    {
        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected ControlNode _prContainer;
        protected BitmapTextNode _statusPointsText;

        public PurchaseStatusPointBenefit(AbstractNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Points are formatted with the ToCommaSeparatedString extension. The tier state name
        /// comes from the ToStateString extension on TrsStatusType, rather than from the States
        /// constants used by the PrContainer methods.
        /// </summary>
        public void PostInitialize(int statusPoints, TrsStatusType? trsStatus)
        {
           _statusPointsText.TextRenderer.Text = statusPoints.ToCommaSeparatedString();

            // With a tier present, its state event is posted to PrContainer through
            // PostStateMachineEvent, not through StateMachine.SendEvent as the other methods do.
            if (trsStatus != null)
            {
                _prContainer.PostStateMachineEvent(trsStatus.Value.ToStateString());
            }
            else
            {
                // With no tier, the badge is hidden. Visible is only ever set false here; the
                // other branch does not set it back to true.
                _prContainer.Visible = false;
            }
        }

        /// <summary>
        /// PrContainer and the points text live under ContainerSize, so they travel with the
        /// returned node.
        /// </summary>
        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon()
        {
            _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon);
        }

        public void SizeStatesContainer_SmallIcon()
        {
            _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon);
        }

        /// <summary>
        /// Each of these seven methods sends one fixed tier event from States, independent of the
        /// tier passed to PostInitialize.
        /// </summary>
        public void PrContainer_Bronze()
        {
            _prContainer.StateMachine.SendEvent(States.Bronze);
        }

        public void PrContainer_RoyalDiamond()
        {
            _prContainer.StateMachine.SendEvent(States.RoyalDiamond);
        }

        public void PrContainer_Platinum()
        {
            _prContainer.StateMachine.SendEvent(States.Platinum);
        }

        public void PrContainer_Diamond()
        {
            _prContainer.StateMachine.SendEvent(States.Diamond);
        }

        public void PrContainer_Silver()
        {
            _prContainer.StateMachine.SendEvent(States.Silver);
        }

        public void PrContainer_Gold()
        {
            _prContainer.StateMachine.SendEvent(States.Gold);
        }

        public void PrContainer_BlackDiamond()
        {
            _prContainer.StateMachine.SendEvent(States.BlackDiamond);
        }

        /// <summary>
        /// Lookups go parent first: sizeStatesContainer, then ContainerSize, then the badge and the
        /// text under it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _prContainer = _containerSize.FindById<ControlNode>("PrContainer");
            _statusPointsText = _containerSize.FindById<BitmapTextNode>("StatusPointsText");
            base.InitializeComponents();
        }

        /// <summary>
        /// Size events plus one event per tier; these names must match the events defined on the
        /// scene's state machines.
        /// </summary>
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
            public const string Bronze = "bronze";
            public const string RoyalDiamond = "royal_diamond";
            public const string Platinum = "platinum";
            public const string Diamond = "diamond";
            public const string Silver = "silver";
            public const string Gold = "gold";
            public const string BlackDiamond = "black_diamond";
        }
    }
}
