/*
 * Pre-login response with a coin amount and a login mode.
 */
namespace Slots.Common.API.Model.UserService
{
    public class PreLoginApiResponse : BaseResponse
    {
        public long coins { get; set; }
        public PreLoginFlow loginMode { get; set; }
    }
}
