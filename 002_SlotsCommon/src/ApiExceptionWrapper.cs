using Slots.Common.Exceptions;
using Slots.Common.Network.ApiResponses;

namespace Slots.Common.API.RequestConveyor
{
    public static class ApiExceptionWrapper
    {
        public static bool TryWrapException(long errorCode, out System.Exception newEx)
        {
            switch (errorCode)
            {
                case 5005: //Session data is empty %"
                case -1103: //Session token is empty
                case -1102: //Session token is empty or session not
                case -1101: //Session token
                case 1102: //Session Not Found
                case -11: //Restored Session
                    // REMARK: given errors needed for Session restore flow
                    // so be careful with changes 
                    newEx = new SessionLostException(errorCode);
                    break;
                case -55:
                    newEx = new AccountRestoredOnAnotherDeviceException(string.Empty);
                    break;
                case 1: //liveOpsUrl
                    newEx = new ClientOutOfDateException();
                    break;
                case -10: //legacyUrl
                    newEx = new ClientOutOfDateException(true);
                    break;
                default:
                    // REMARK: special cases above,
                    // if code was not filtered by cases above - return null
                    newEx = null;
                    break;
            }

            return newEx != null;
        }
    }
}
