/*
 * Holds the caller's list of SuperWinGameInfo by reference, so edits to that list after
 * construction are seen by every handler.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.SuperWin.DTO;

namespace Slots.Common.Events
{
    public class SuperWinMiniGameLaunchEvent
    {
        public List<SuperWinGameInfo> SuperWinGameInfosList { get; }

        public SuperWinMiniGameLaunchEvent(List<SuperWinGameInfo> superWinGameInfoList)
        {
            SuperWinGameInfosList = superWinGameInfoList;
        }
    }
}
