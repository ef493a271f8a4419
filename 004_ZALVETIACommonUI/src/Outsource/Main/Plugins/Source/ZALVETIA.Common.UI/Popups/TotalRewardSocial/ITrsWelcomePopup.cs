/*
 * TRS welcome popup that is set up from a status, a view flag and a name, and returns a bool.
 */
using Slots.Common.Managers.TotalRewardSocial;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups.TotalRewardSocial
{
    public interface ITrsWelcomePopup : IPopupV3<bool>
    {
        void Init(TrsStatusType status, bool newTrsView, string name);
    }
}
