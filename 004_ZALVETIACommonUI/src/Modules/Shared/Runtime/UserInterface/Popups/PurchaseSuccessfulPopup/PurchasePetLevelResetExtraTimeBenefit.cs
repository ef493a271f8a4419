/*
 * Shows a pet extra-time purchase as a number plus a unit word, choosing days, hours or minutes
 * from the duration given to PostInitialize. Nodes are resolved once in InitializeComponents, with
 * each lookup scoped to the node found before it. The tile's size is switched through the outer
 * control's state machine.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using System;

    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Slots.Common.Utils;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [SceneResource("Popups/General/petExtraTime.object")]
    public class PurchasePetLevelResetExtraTimeBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _durationText;
        protected BitmapTextNode _nameText;

        public PurchasePetLevelResetExtraTimeBenefit(AbstractNode node) : base(node)
        {

        }

        public void PostInitialize(TimeSpan duration)
        {
            // Two days or more are shown as whole days rounded down, so 2.9 days gives "2" and
            // "Days". Below two days, even a full day reads in hours, e.g. 36 hours.
            if (duration.TotalDays >= 2d)
            {
                _durationText.TextRenderer.Text = $"{Math.Floor(duration.TotalDays)}";
                _nameText.TextRenderer.Text = "Days";
            }
            else if (duration.TotalHours >= 1d)
            {
                _durationText.TextRenderer.Text = $"{Math.Floor(duration.TotalHours)}";
                // Hours are floored, so 1 h 45 min shows "1" with "Hr", and 5 h 10 min shows "5"
                // with "Hrs".
                _nameText.TextRenderer.Text = Math.Floor(duration.TotalHours).IsDoubleEquals(1d) ? "Hr" : "Hrs";
            }
            else
            {
                // Under one hour the Minutes component gives the whole minutes of the span: 45 min
                // 30 s shows "45", and a zero span shows "0".
                _durationText.TextRenderer.Text = $"{duration.Minutes}";
                _nameText.TextRenderer.Text = "Min";
            }
        }

        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon); }
        public void SizeStatesContainer_SmallIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon); }

        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _durationText = _containerSize.FindById<BitmapTextNode>("durationText");
            _nameText = _containerSize.FindById<BitmapTextNode>("nameText");

            base.InitializeComponents();
        }
    }
}
