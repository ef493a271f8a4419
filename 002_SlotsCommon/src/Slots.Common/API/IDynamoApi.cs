/*
 * Async contract with one call that identifies using a link id string.
 */
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public interface IDynamoApi
    {
        Task IdentifyAsync(string linkId);
    }
}
