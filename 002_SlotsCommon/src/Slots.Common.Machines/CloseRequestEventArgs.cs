using System;

namespace Slots.Common.Machines
{
    /// <summary>A mini game or bonus game asks to be closed: the parameters it was started with.</summary>
    public class CloseRequestEventArgs : EventArgs
    {
        public CloseRequestEventArgs(MinigameStartParams startParams)
        {
            StartParams = startParams;
        }

        public MinigameStartParams StartParams { get; }

        /// <summary>The game is closed before it ended (the back button).</summary>
        public bool IsForceClose { get; set; }
    }
}
