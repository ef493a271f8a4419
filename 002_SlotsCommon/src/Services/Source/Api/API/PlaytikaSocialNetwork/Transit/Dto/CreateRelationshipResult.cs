using Monosyne.Ext;

namespace Slots.Common.API.Model.PlaytikaSocialNetwork
{
    public enum ConfirmAllResultOperation
    {
        [Value("CONFIRM")]
        Confirm,
        [Value("DECLINE")]
        Decline
    }
}
