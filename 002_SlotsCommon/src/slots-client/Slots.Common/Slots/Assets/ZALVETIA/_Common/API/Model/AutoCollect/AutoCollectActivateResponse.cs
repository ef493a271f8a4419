/*
 * Response holding one flag that reports whether auto-collect was activated.
 */
namespace Slots.Common.API.Model.AutoCollect
{
    public class AutoCollectActivateResponse
    {
        public bool Activated { get; set; }
    }
}
