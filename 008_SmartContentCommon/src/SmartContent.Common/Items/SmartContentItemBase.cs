/*
 * Base content item holding a scene node, a sort order and the ownership token its holder assigns.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SmartContent.Common.Ownership;

namespace SmartContent.Common.Items
{
    public abstract class SmartContentItemBase : ISmartContentItem
    {
        #region Public Properties

        public AbstractNode Node { get; protected set; }

        public int Order { get; set; }

        protected OwnershipToken OwnershipToken { get; private set; }

        #endregion

        #region Ownership

        public void AddOwnershipToken(OwnershipToken ownershipToken)
        {
            // Replaces any earlier token, so only the latest holder is notified on release.
            OwnershipToken = ownershipToken;
            OnOwnershipAdded();
        }

        protected virtual void OnOwnershipAdded()
        {
        }

        protected Task RemoveOwnershipAsync()
        {
            // Firing the token runs the holder's removal handler; without a token nothing happens.
            return OwnershipToken != null ? OwnershipToken.DisposeAsync() : Task.CompletedTask;
        }
        #endregion

        #region Dispose

        public virtual void Dispose()
        {
            // Detaches the node from a container parent before disposing it.
            if (Node?.Parent is ContainerNode containerNode) containerNode.RemoveChild(Node);
            if (Node != null && !Node.IsDisposed) Node.Dispose();
        }
        #endregion
    }
}
