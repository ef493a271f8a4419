/*
 * ResetApp runs whatever action is assigned to ResetAppAction, and quietly does nothing when none
 * has been assigned.
 */
using System;

namespace Slots.Common
{
    public static class ResetAppHelper
    {
        public static Action ResetAppAction
        {
            get;
            set;
        }

        public static void ResetApp()
        {
			if (ResetAppAction != null)
            {
                ResetAppAction();
            }
        }
    }
}
