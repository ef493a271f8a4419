/*
 * Wraps a wheel benefit slot: InitializeComponents finds the benefitHolders state node and the
 * holder inside it, and SetBenefit puts one benefit control into that holder and, if asked, sends
 * the shift event.
 */
namespace ZALVETIA.Common.UI.UserInterface.PromotionWheel
{
    using global::Monosyne.Ext;
    using global::Monosyne.Fsm;
    using global::Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("PromotionWheel/Wheel/benefitHolder.object")]
    public class PromotionWheelBenefitHolder : UiControl
    {
        public static class States
        {
            public const string Defaul = "defaul";
            public const string Shift = "shift";
        }

        protected ControlNode _benefitHolders;

        protected ContainerNode _holder;

        public PromotionWheelBenefitHolder(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// SetSingleChild replaces whatever the holder showed before. A false flag sends no event,
        /// so a holder that is already shifted stays shifted until BenefitHolders_Defaul is called.
        /// </summary>
        public void SetBenefit(UiControl benefit, bool shifted)
        {
            _holder.SetSingleChild(benefit);
            if (shifted)
            {
                BenefitHolders_Shift();
            }
        }

        public void BenefitHolders_Defaul()
        {
            _benefitHolders.StateMachine.SendEvent("defaul");
        }

        public void BenefitHolders_Shift()
        {
            _benefitHolders.StateMachine.SendEvent("shift");
        }

        protected override void InitializeComponents()
        {
            _benefitHolders = _sceneObject.FindById<ControlNode>("benefitHolders");
            // holder is looked up inside benefitHolders, so that field must be resolved first.
            _holder = _benefitHolders.FindById<ContainerNode>("holder");
            
            base.InitializeComponents();
        }
        
    }
}
