using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup;
using ZALVETIA.Common.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.ChestPopup
{
    /// <summary>
    /// The chest popup of a generic album: it closes with what the user chose to do next (<see cref="ChestCloseResult"/>).
    /// The chest's cards are shown a page at a time, in the states for that many cards; the page bullets tell the page.
    /// </summary>
    public abstract class GenericAlbumChestPopupBase : PopupV3<ChestCloseResult>
    {
        protected GenericAlbumChestPopupBase(ContainerNode node) : base(node)
        {
        }

        /// <summary>The page states for each number of cards a page shows.</summary>
        protected Dictionary<int, PageStates> PageStatesByCardsCount { get; set; }

        /// <summary>The page bullets for each number of pages.</summary>
        protected Dictionary<int, PageBulletsStates> PageBulletStates { get; set; }

        /// <summary>How many cards the page now shown has (0 before the first page).</summary>
        protected int VisibleCardsCount { get; set; }

        /// <summary>Played before the popup closes, when set (e.g. the chest's outro).</summary>
        public Func<Task> OutroAnimationFunc { get; set; }

        /// <summary>Shows the bullets for that many pages, the page's one lit; one page has no bullets.</summary>
        protected void ShowPageBullets(int pageIndex, int pagesCount)
        {
            if (PageBulletStates == null || !PageBulletStates.TryGetValue(pagesCount, out var bullets))
            {
                return;
            }

            bullets.SetPagesCountAction();
            if (pageIndex >= 0 && pageIndex < bullets.SetPageActions.Count)
            {
                bullets.SetPageActions[pageIndex]();
            }
        }

        /// <summary>The states of a page with a given number of cards: the action that sets that number, the node
        /// that animates the cards in and out, and the holders the cards go into.</summary>
        protected class PageStates
        {
            public PageStates(Action setCardsCountAction, ControlNode cardsAnimationNode, List<ContainerNode> cardsHolders)
            {
                SetCardsCountAction = setCardsCountAction;
                CardsAnimationNode = cardsAnimationNode;
                CardsHolders = cardsHolders;
            }

            public Action SetCardsCountAction { get; }

            public ControlNode CardsAnimationNode { get; }

            public List<ContainerNode> CardsHolders { get; }
        }

        /// <summary>The bullets of a number of pages: the action that shows them, and one action per page that lights it.</summary>
        protected class PageBulletsStates
        {
            public PageBulletsStates(Action setPagesCountAction, List<Action> setPageActions)
            {
                SetPagesCountAction = setPagesCountAction;
                SetPageActions = setPageActions;
            }

            public Action SetPagesCountAction { get; }

            public List<Action> SetPageActions { get; }
        }
    }
}
