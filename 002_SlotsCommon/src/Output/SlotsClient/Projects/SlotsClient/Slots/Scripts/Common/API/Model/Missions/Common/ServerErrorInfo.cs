/*
 * Error details; code is a short, limited to -32768 through 32767.
 */
namespace Slots.Common.API.Model.Missions.Common
{
    public class ServerErrorInfo
    {
        public short code;
        public string message;
        public string incidentId;
    }
}
