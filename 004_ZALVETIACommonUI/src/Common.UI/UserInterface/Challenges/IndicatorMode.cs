/*
 * Mode of the challenges indicator: machine or lobby.
 */
namespace ZALVETIA.Common.UI.UserInterface.Challenges
{
    public enum IndicatorMode
    {
        Machine,
        Lobby
    }
}
