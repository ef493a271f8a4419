/*
 * Supplies the HTTP timeout in seconds: 60 when the static IsUseDevTimeOut flag is set, otherwise
 * 10.
 */
namespace Slots.Common.Network
{
    public class HttpTimeOutProvider
    {
        public const int DevHttpTimeOut = 60;

        const int ReleaseHttpTimeOut = 10;

        public static bool IsUseDevTimeOut;

        public static int TimeInSeconds
        {
            get
            {
                return IsUseDevTimeOut ? DevHttpTimeOut : ReleaseHttpTimeOut;
            }
        }
    }
}
