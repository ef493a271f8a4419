/*
 * Paging contract: toggles the next and previous buttons, sets the page number and hides
 * navigation.
 */
namespace ZALVETIA.Common.UserInterface
{
    public interface IScrollableObject
    {
        void SetNextBtnVisible(bool isVisible);

        void SetPrevBtnVisible(bool isVisible);

        void SetPage(int pageNumber);

        void NavigationsContainer_Hide();
    }
}
