/*
 * Declares slot 348 progression lookups: the win type and the win animation type by icon id, the
 * scatter icon id at a board Point, and the icons that trigger re-spins.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot348.Config;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot348.Progress;

public interface IProgressionWinDataProvider
{ 
    Slot348ProgressionWinTypes GetWinType(int iconId);
    
    Slot348ProgressionWinTypes GetWinAnimationType(int iconId);
    
    int GetScatterIconId(Point position);
    
    List<IconIndex> GetReSpinTriggerIcons();
}
