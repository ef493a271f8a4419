/*
 * Paged user-center scroll area with left, central and right page ids. It places page nodes by id,
 * clears pages, gives the offset for a flip direction, and scrolls to an offset either at once or
 * awaitably.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.UserCenter
{
    public interface IUserCenterScrollArea
    {
        int LeftId { get; }
        int CentralId { get; }
        int RightId { get; }
        float ItemSize { get; }
        void SetPage(ContainerNode sceneObject, int pageId);
        void ClearPages();
        void Clear();
        float GetPageOffset(FlipDirection direction);
        void ScrollTo(Vector2D offset);
        Task ScrollToAsync(Vector2D offset);
        ContainerNode ContainerNode { get; }
    }
}
