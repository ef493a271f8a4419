/*
 * Uses the portrait scene for the same wash-me activation popup, keeps every behaviour of the
 * landscape class and only reports the Variant1 portrait orientation.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.WashMe
{
    [DynamicSceneResource(
        "{Anim_Pet/WashMe}/sceneWashMePetPortrait.object",
        AsyncStates.Immediately)]
    public class PetWashMeActivationPopupPortrait : PetWashMeActivationPopup
    {
        public PetWashMeActivationPopupPortrait(ContainerNode node)
            : base(node)
        {
        }

        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Variant1;
    }
}
