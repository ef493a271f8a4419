/*
 * Abstract contract for personal offer layouts. Subclasses expose buy and tooltip events, a
 * rewards layout group and a tooltip container, and fill themselves from an array of offer models.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using UiControl = Slots.Common.Screen.UiControl;
using ZALVETIA.Common.UI.UserInterface.PersonalOffers.Model;

namespace ZALVETIA.Common.UI.UserInterface.PersonalOffers
{
    public abstract class PersonalOfferBaseUiControl : UiControl
    {
        public abstract event Action BuyButtonClicked;
        public abstract event Action TooltipButtonClicked;

        public abstract LinearLayoutGroupNode RewardsHolder { get; protected set; }
        public abstract ContainerNode        TooltipHolder { get; }

        protected PersonalOfferBaseUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Takes an array so a layout can use several models; the single-option control reads only
        /// the first.
        /// </summary>
        public abstract void InitializeControls(PersonalOfferTemplateModel[] personalOfferTemplateModels);
    }
}
