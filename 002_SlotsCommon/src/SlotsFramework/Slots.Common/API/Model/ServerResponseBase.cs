/*
 * Base for server responses, holding the service message block they share.
 */
namespace Slots.Common.API.Model
{
    public class ServerResponseBase
    {
        public ServiceMessage service;
    }
}
