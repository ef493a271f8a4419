namespace Slots.Common.API.Model.TelraniaSocialNetwork
{
    /// <summary>
    /// What confirming all pending invites did with one of them (social/confirmAllInvites).
    /// </summary>
    public class ConfirmAllResult
    {
        public long userId { get; set; }
        public ConfirmAllResultOperation operation { get; set; }
    }
}
