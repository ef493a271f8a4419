/*
 * A no-op messenger controller: opening the messenger does nothing.
 */
namespace Slots.Common
{
    public class EmptyFacebookMessengerController : IFacebookMessengerController
    {
        public void OpenMessenger()
        {
        }
    }
}
