/*
 * Base for pet prize nook popups with no result value. Each subclass supplies the control holding
 * the coins animation, and OnNavigateBack returns true unless a subclass overrides it.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne;

namespace ZALVETIA.Common.UI.UserInterface.Pet.PetPrizeNook
{ 
    public abstract class PetPrizeNookPopupUiControlBase : UserInterface.Popups.PopupV3Layout<Unit>
    {
        protected PetPrizeNookPopupUiControlBase(ContainerNode node) : base(node) { }

        public abstract ControlNode CoinsAnimationHolder { get; }

        public override bool OnNavigateBack()
        {
            return true;
        }
    }
}
