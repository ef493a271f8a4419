using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SmartContent.Common.Holders;
using SmartContent.Common.Items;

namespace SmartContent.Common.DTOs
{
    public class HoldersReadyRequest
    {
        #region Public Properties

        public readonly List<ISmartContentHolder> Holders;

        /// <summary>
        /// Called when all required <see cref="ISmartContentHolder"/> are loaded and ready with contents.
        /// </summary>
        public readonly Func<IEnumerable<ISmartContentHolder>, Task> OnRequiredContentReady;

        /// <summary>
        /// Called when all optional <see cref="ISmartContentHolder"/> are loaded and ready with contents.
        /// </summary>
        public readonly Func<IEnumerable<ISmartContentHolder>, Task> OnOptionalContentReady;

        public readonly Func<Task> OnRequiredContentException;

        #endregion

        #region Constructor

        public HoldersReadyRequest(
            List<ISmartContentHolder> holders,
            Func<IEnumerable<ISmartContentHolder>, Task> onRequiredContentReady = null,
            Func<IEnumerable<ISmartContentHolder>, Task> onOptionalContentReady = null,
            Func<Task> onRequiredContentException = null)
        {
            Holders = holders;
            OnRequiredContentReady = onRequiredContentReady;
            OnOptionalContentReady = onOptionalContentReady;
            OnRequiredContentException = onRequiredContentException;
        }

        #endregion
    }
}
