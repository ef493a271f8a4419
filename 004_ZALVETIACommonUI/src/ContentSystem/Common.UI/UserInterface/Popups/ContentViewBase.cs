namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    public abstract class ContentViewBase
    {
        // The scene state machine's events that show and hide a view's content
        public enum StateEnum
        {
            show,
            hide
        }
    }
}
