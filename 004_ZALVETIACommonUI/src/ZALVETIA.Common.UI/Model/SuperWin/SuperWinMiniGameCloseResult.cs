/*
 * Result of closing the mini-game popup, counted as failed whenever Exception is non-null.
 */
using System;

namespace ZALVETIA.Common.UI.Model.SuperWin
{
    public class SuperWinMiniGameCloseResult
    {
        public Exception Exception { get; set; }
        public bool IsFailed => Exception != null;
    }
}
