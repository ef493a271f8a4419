/*
 * Wraps a single MgapInfo under the name MgapInfo.
 */
namespace Slots.Common.API.Model.Mgap
{
    public class MgapStatusMessage
    {
        public MgapInfo MgapInfo { get; set; }
    }
}
