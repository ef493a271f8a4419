/*
 * Displays a mega-bonus duration on a purchase tile, picking an hours or a minutes layout for the
 * "time" control before writing the number. Besides the two size states shared with the other
 * tiles, it drives a second state machine on the "time" node through Time_Hours and Time_Minutes.
 * All nodes come from InitializeComponents, so that method must have run before PostInitialize.
 */
namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using System;
    using System.Globalization;

    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    [SceneResource("Popups/General/itemPurchaseMegaBonus.object")]
    public class PurchaseMegaBonusBenefit : UiControl, IPurchaseBenefit
    {
        public static class States
        {
            public const string BigIcon = "bigIcon";
            public const string SmallIcon = "smallIcon";
            public const string Hours = "hours";
            public const string Minutes = "minutes";
        }

        protected ControlNode _sizeStatesContainer;
        protected ContainerNode _containerSize;
        protected BitmapTextNode _amountTxt;
        protected ControlNode _time;

        public PurchaseMegaBonusBenefit(AbstractNode node) : base(node)
        {

        }

        public void PostInitialize(TimeSpan time)
        {
            // Durations of one hour or more are shown in hours and shorter ones in minutes. For
            // example, 90 minutes gives the hours state and "1.5", while 45 minutes gives the
            // minutes state and "45".
            if(time.TotalHours >= 1)
            {
                Time_Hours();
                // Invariant culture keeps a dot as the decimal separator whatever the device
                // locale is.
                _amountTxt.TextRenderer.Text = time.TotalHours.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                Time_Minutes();
                _amountTxt.TextRenderer.Text = time.TotalMinutes.ToString(CultureInfo.InvariantCulture);
            }
        }

        public ContainerNode ExtractContainer()
        {
            _sizeStatesContainer.RemoveChild(_containerSize);
            return _containerSize;
        }

        public void SizeStatesContainer_BigIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.BigIcon); }
        public void SizeStatesContainer_SmallIcon() { _sizeStatesContainer.StateMachine.SendEvent(States.SmallIcon); }

        public void Time_Hours() { _time.StateMachine.SendEvent(States.Hours); }
        public void Time_Minutes() { _time.StateMachine.SendEvent(States.Minutes); }

        protected override void InitializeComponents()
        {
            _sizeStatesContainer = _sceneObject.FindById<ControlNode>("sizeStatesContainer");
            _containerSize = _sizeStatesContainer.FindById<ContainerNode>("ContainerSize");
            _amountTxt = _containerSize.FindById<BitmapTextNode>("amountTxt");
            _time = _containerSize.FindById<ControlNode>("time");

            base.InitializeComponents();
        }
    }
}
