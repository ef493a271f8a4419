/*
 * Empty request payload; the class declares no fields or properties.
 */
namespace Slots.Common.API.Model.StampCard
{
    public class StampCardInfoRequest
    {
    }
}
