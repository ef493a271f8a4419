using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot214.Moving
{
    /// <summary>
    /// The walking icons of slot 214 (and the slots made on it) on the reels: shown and hidden on positions, their move,
    /// change, leave and additional animations, and the change sound.
    /// </summary>
    public interface IMovableIconsController
    {
        void Initialize();

        void ShowIconsOnPosition(IList<int> positions);

        void HideIconOnPosition(int position);

        void ShowMoveAnimation(int position);

        void ShowChangeAnimation(ReplaceableIcon icon);

        void ShowLeaveAnimation(IList<int> positions);

        void ShowAdditionalAnimation(IList<int> positions);

        void StopMoveAnimations();

        Task PlayChangeSoundAsync();
    }
}
