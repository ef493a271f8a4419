/*
 * Holds an error payload with two code fields and two description fields; Empty is a single static
 * instance with default values.
 */
using Slots.Common.API.Model.UserService;

namespace Slots.Common.API.Model
{
    public class ServiceMessage
    {
        public static readonly ServiceMessage Empty = new ServiceMessage();
        public long errorCode;
        public long code;

        public string error_desc;
        public string error_description;
    }
}
