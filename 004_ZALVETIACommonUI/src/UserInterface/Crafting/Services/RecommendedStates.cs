/*
 * Shown or hidden state for crafting recommendations.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Services
{
    public enum RecommendedStates
    {
        Shown,
        Hidden
    }
}
