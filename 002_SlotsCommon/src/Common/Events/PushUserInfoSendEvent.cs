/*
 * Field-free class that acts only as a typed signal.
 */
namespace Slots.Common.Events
{
    public class PushUserInfoSendEvent
    {
    }
}
