/*
 * The three answers to a rating prompt, valued 0 to 2.
 */
namespace Slots.Common.Lobby.Model
{
    public enum RateAction
    {
        RateNow = 0,
        NextTime = 1,
        NoRate = 2,
    }
}
