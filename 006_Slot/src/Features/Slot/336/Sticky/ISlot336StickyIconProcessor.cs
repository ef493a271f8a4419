/*
 * Declares how slot 336 sticky icons are handled: a pass over all of them with animation and
 * recovery flags, a step for one icon with its cash info, a jackpot state lookup by icon id, and
 * removal.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot336.CashIcons;

namespace TelmeRia.Slot.Slot.Slot336.Sticky;

public interface ISlot336StickyIconProcessor
{
    Task ProcessStickyIconsAsync(bool isAnimated, bool isRecovery, CancellationToken token);
    Task ProcessIconInfoAsync(IconIndex icon, Slot336CashIconInfo iconInfo, bool isAnimated, CancellationToken token);
    string GetJackpotStateByIconId(int iconId);
    void RemoveIcons();
}
