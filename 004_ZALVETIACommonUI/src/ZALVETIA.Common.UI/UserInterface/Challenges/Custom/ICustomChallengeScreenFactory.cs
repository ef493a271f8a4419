/*
 * Factory contract that asynchronously creates the custom challenge indicator screen from
 * challenge info and an indicator mode, and the info popup from an asset id.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.Model.Challenges;
using ZALVETIA.Common.UI.UserInterface.Challenges;
using ZALVETIA.Common.UI.UserInterface.Challenges.Custom;

namespace ZALVETIA.Common.UserInterface.Challenges.Custom
{
    public interface ICustomChallengeScreenFactory
    {
        Task<CustomChallengeIndicatorScreen> CustomChallengeIndicatorScreen(ChallengeInfo challengeInfo, IndicatorMode indicatorMode);
        Task<CustomChallengeInfoPopup> CustomChallengeInfoPopup(long assetId);
    }
}
