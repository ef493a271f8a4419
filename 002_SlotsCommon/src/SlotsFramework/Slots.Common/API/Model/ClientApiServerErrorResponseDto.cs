/*
 * Error body holding two numeric codes, code and resultCode, and no result.
 */
namespace Slots.Common.API.Model
{
    public class ClientApiServerErrorResponseDto
    {
        public long code;
        public long resultCode;
    }
}
