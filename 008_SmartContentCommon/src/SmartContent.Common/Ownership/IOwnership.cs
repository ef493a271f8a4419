/*
 * Lets a holder give an item the token that tracks its owner.
 */
namespace SmartContent.Common.Ownership
{
    public interface IOwnership
    {
        #region Public Methods

        void AddOwnershipToken(OwnershipToken ownershipToken);

        #endregion
    }
}
