/*
 * Slot101's jackpot popup, bound by its attribute to the jackpot popup scene; it also finds the
 * doubloons_text node in InitializeComponents, and SetDoubloonsAmount writes the count there as
 * decimal text, so InitializeComponents must run first.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot101.Jackpot
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    internal class Slot101JackpotPopup : InnerJackpotPopupV3
    {
        private AbstractTextRendererNode _doubloonsText;

        public Slot101JackpotPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _doubloonsText = _sceneObject.FindById<AbstractTextRendererNode>("doubloons_text");
        }

        public void SetDoubloonsAmount(int doubloonCount)
        {
            _doubloonsText.TextRenderer.Text = doubloonCount.ToString();
        }
    }
}
