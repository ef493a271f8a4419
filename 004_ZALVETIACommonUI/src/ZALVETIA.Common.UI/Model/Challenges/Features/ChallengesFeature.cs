/*
 * Challenge popup features whose availability is checked per challenge group.
 */
namespace ZALVETIA.Common.Model.Challenges.Features
{
    public enum ChallengesFeature
    {
        ChallengeCompletePopup,
        MissionCompletePopup
    }
}
