/*
 * Immutable holder for three item indices, set once by the constructor; both ace indices default
 * to -1 when the caller passes only the last index.
 */
namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.GroupPages
{
    class CardSceneItemModelIndexMapping
    {
        public int LastItemIndex { get; }

        public int FirstAceIndex { get;  }

        public int SecondAceIndex { get; }

        public CardSceneItemModelIndexMapping(int lastItemIndex, int firstAceIndex = -1, int secondAceIndex = -1)
        {
            LastItemIndex = lastItemIndex;
            FirstAceIndex = firstAceIndex;
            SecondAceIndex = secondAceIndex;
        }
    }
}
