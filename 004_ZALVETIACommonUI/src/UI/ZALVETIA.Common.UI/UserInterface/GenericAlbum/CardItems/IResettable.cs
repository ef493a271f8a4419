/*
 * A contract for items that can be put back into their initial state.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.CardItems
{
    public interface IResettable
    {
        void Reset();
    }
}
