/*
 * A response that carries only a ServiceMessage.
 */
using Slots.Common.API.Model;

namespace Slots.Common.NetworkV2
{
    public interface IPlainResponse
    {
        ServiceMessage ServiceMessage { get; }
    }

}
