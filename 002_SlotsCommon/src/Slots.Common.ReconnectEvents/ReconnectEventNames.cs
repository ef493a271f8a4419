/*
 * Lists ten reconnect causes, from lost connectivity and timeouts to AMF, server and content
 * failures, with implicit values 0 to 9.
 */
namespace Slots.Common.ReconnectEvents
{
    public enum ReconnectEventNames
    {
        NoInternet,
        TimeOut,
        AmfParsingError,
        AmfBodyError,
        ServerError,
        ErrorMessage,
        ErrorResponse,
        UnknownType,
        ContentIsNull,
        NoAmfFound
    }
}
