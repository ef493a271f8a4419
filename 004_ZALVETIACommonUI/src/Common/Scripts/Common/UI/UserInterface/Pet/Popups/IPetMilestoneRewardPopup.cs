/*
 * Popup contract with Unit and orientation support that adds a pet name setter, two bubble
 * displays and a Collect event. It also exposes holders for rewards, a coins animation and the pet
 * level.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Navigation;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Popups
{
    public interface IPetMilestoneRewardPopup : IPopupV3<Unit>, IChangeOrientationSupport
    {
        void SetPetName(string value);
        void ShowBubble();
        void ShowCheckInboxBubble();
        event Action Collect;
        LinearLayoutGroupNode RewardsHolder { get; }
        ControlNode CoinsAnimationHolder { get; }
        ContainerNode PetLevelHolder { get; }
    }
}
