/*
 * Result a snaps popup hands back: a completion status plus an optional exception.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Snaps.Models
{
    public class SnapsPopUpScreenResult
    {
        public SnapsCompletedStatus Status { get; }
        public Exception Exception { get; }

        public SnapsPopUpScreenResult(SnapsCompletedStatus status, Exception exception)
        {
            Status = status;
            Exception = exception;
        }

        /// <summary>
        /// One shared instance reused for every success, with Succeeded status and no exception.
        /// </summary>
        public static SnapsPopUpScreenResult Success { get; } = new SnapsPopUpScreenResult(SnapsCompletedStatus.Succeeded, null);
    }
}
