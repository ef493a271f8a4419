/*
 * ApiRequestException built from a bare error code wrapped in a new ServiceMessage, with a
 * criticality flag fixed at construction.
 */
using Slots.Common.Network.ApiResponses;

namespace Slots.Common.Exceptions
{
    public class SessionLostException : ApiRequestException
    {
        private readonly bool _isCritical;

        public SessionLostException(long errorCode) :
            base(new ServiceMessage {errorCode = errorCode})
        {
            // Codes -1102 and -11 give IsCritical false; any other code, such as -5, gives true.
            _isCritical = errorCode != -1102L &&
                          errorCode != -11L;
        }

        public bool IsCritical => _isCritical;
    }
}
