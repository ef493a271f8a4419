/*
 * Links an item to its owner by id; DisposeAsync runs the release handlers subscribed by the
 * owner.
 */
using System;
using System.Threading.Tasks;

namespace SmartContent.Common.Ownership
{
    public class OwnershipToken
    {
        #region Public Properties
        public readonly string OwnerId;

        public event Func<Task> Subscribe;
        #endregion

        #region Constructor

        public OwnershipToken(string ownerId = null)
        {
            OwnerId = ownerId;
        }
        #endregion

        #region Public Methods

        public Task DisposeAsync()
        {
            // With several handlers only the last one's task is returned; with none, the result is
            // null.
            return Subscribe?.Invoke();
        }

        #endregion
    }
}
