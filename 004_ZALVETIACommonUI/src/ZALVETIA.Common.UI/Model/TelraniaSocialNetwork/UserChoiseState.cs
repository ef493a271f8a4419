/*
 * States of a user's choice; None is zero and the default.
 */
namespace ZALVETIA.Common.Model.TelraniaSocialNetwork
{
    public enum UserChoiseState
    {
        None,
        Accept,
        AcceptWithSendAble,
        Decline,
        Deleted
    }
}
