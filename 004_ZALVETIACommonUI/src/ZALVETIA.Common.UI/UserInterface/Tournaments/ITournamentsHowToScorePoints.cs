/*
 * Exposes a holder for the feature icon, a linear layout group for triggers, and an intro
 * animation call.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.Tournaments
{
    public interface ITournamentsHowToScorePoints
    {
        ContainerNode FeatureIconHolder { get; }

        LinearLayoutGroupNode TriggersHolder { get; }


        void ShowIntroAnimation();
    }
}
