using System;

namespace Slots.Common
{
    /// <summary>
    /// This helper allows to run the action on a background thread.
    /// </summary>
    public static class ThreadPoolHelper
    {
        public static Action<Action> RunAction
        {
            get;
            set;
        }

        public static void RunAsync(Action executeAction)
        {
			if (RunAction != null)
            {
                RunAction(executeAction);
            }
        }
    }
}
