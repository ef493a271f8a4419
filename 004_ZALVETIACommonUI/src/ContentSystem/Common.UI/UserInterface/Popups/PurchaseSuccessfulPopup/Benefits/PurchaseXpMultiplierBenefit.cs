namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    using System;
    using System.Globalization;

    using Monosyne.Scene.V3;

    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("Popups/General/itemPurchaseXpMultiplier.object")]
    public class PurchaseXpMultiplierBenefit : UiControl, IPurchaseBenefit
    {
        /// <summary>
        ///     The scene node that stores main size states.
        /// </summary>
        protected ControlNode _sizeStatesContainer;
        
        /// <summary>
        ///     The scene node that stores rewards.
        /// </summary>
        protected ControlNode _containerSize;
        
        /// <summary>
        ///     The scene node that stores amount of experience multiplier.
        /// </summary>
        protected BitmapTextNode _amountTxt;

        /// <summary>
        ///     The scene node that stores time of multiplier.
        /// </summary>
        protected ControlNode _time;

        /// <summary>
        ///     Initializes new instance of the <see cref="PurchaseXpMultiplierBenefit" />.
        /// </summary>
        /// <param name="node">The scene object that represents the node of popup browser.</param>
        public PurchaseXpMultiplierBenefit(AbstractNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Post initializes scene elements.
        /// </summary>
        /// <param name="multiplier">Multiplier amount.</param>
        /// <param name="time">Rewarded time.</param>
        public void PostInitialize(int multiplier, TimeSpan time)
        {
            switch (multiplier)
            {
                case 2:
                    this.ContainerSize_DoubleXp();
                    break;
                case 3:
                    this.ContainerSize_TripleXp();
                    break;
                case 4:
                    this.ContainerSize_QuadXp();
                    break;
            }

            this.SetTime(time);
        }

        private void SetTime(TimeSpan time)
        {
            if (time.TotalHours >= 1)
            {
                this.Time_Hours();
                this._amountTxt.TextRenderer.Text = (time.TotalHours).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                this.Time_Minutes();
                this._amountTxt.TextRenderer.Text = (time.TotalMinutes).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        ///     Extract TimeTxt container to make a copy of it in Popup Browser.
        /// </summary>
        /// <returns>The container of TimeTxt.</returns>
        public ContainerNode ExtractContainer()
        {
            this._sizeStatesContainer.RemoveChild(this._containerSize);
            return this._containerSize;
        }

        /// <summary>
        ///     Sets states BigIcon to the main container.
        /// </summary>
        public void SizeStatesContainer_BigIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseXpMultiplierBenefit.States.BigIcon);
        }

        /// <summary>
        ///     Sets states SmallIcon to the main container.
        /// </summary>
        public void SizeStatesContainer_SmallIcon()
        {
            this._sizeStatesContainer.StateMachine.SendEvent(PurchaseXpMultiplierBenefit.States.SmallIcon);
        }

        public void ContainerSize_DoubleXp()
        {
            this._containerSize.StateMachine.SendEvent(PurchaseXpMultiplierBenefit.States.DoubleXp);
        }

        public void ContainerSize_TripleXp()
        {
            this._containerSize.StateMachine.SendEvent(PurchaseXpMultiplierBenefit.States.TripleXp);
        }

        public void ContainerSize_QuadXp()
        {
            this._containerSize.StateMachine.SendEvent(PurchaseXpMultiplierBenefit.States.QuadXp);
        }

        /// <summary>
        ///     Sets states Hours to the TimeTxt container.
        /// </summary>
        public void Time_Hours()
        {
            this._time.StateMachine.SendEvent(PurchaseXpMultiplierBenefit.States.Hours);
        }

        /// <summary>
        ///     Sets states Minutes to the TimeTxt container.
        /// </summary>
        public void Time_Minutes()
        {
            this._time.StateMachine.SendEvent(PurchaseXpMultiplierBenefit.States.Minutes);
        }

        /// <inheritdoc/>
        protected override void InitializeComponents()
        {
            this._sizeStatesContainer = this._sceneObject.FindById<ControlNode>("sizeStatesContainer");
            this._containerSize = this._sizeStatesContainer.FindById<ControlNode>("ContainerSize");
            this._amountTxt = this._containerSize.FindById<BitmapTextNode>("amountTxt");
            this._time = this._containerSize.FindById<ControlNode>("time");
            base.InitializeComponents();
        }

        public static class States
        {
            public const string BigIcon = "bigIcon";

            public const string SmallIcon = "smallIcon";

            public const string DoubleXp = "doubleXp";

            public const string TripleXp = "tripleXp";

            public const string QuadXp = "quadXp";

            public const string Hours = "hours";

            public const string Minutes = "minutes";
        }
    }
}
