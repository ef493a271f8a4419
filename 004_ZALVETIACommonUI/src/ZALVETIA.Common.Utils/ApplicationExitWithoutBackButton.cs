using System;

namespace ZALVETIA.Common.Utils
{
    /// <summary>
    /// Exits the application on a request that does not come from the back button (the game asks to close):
    /// tells the listeners once, then runs the platform's kill action.
    /// </summary>
    public class ApplicationExitWithoutBackButton
    {
        public bool IsExiting { get; private set; }

        public event Action Exiting;

        public void Exit(Action killApplication)
        {
            if (IsExiting)
                return;

            IsExiting = true;
            Exiting?.Invoke();
            killApplication?.Invoke();
        }
    }
}
