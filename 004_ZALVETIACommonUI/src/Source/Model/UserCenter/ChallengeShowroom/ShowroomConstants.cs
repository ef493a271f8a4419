/*
 * Showroom constants: message kinds, with -1 marking an error and 0 marking information, plus the
 * year the reward feature started.
 */
namespace ZALVETIA.Common.Model.UserCenter.ChallengeShowroom
{
    public static class ShowroomConstants
    {
        public const int ErrorMessageKind = -1;

        public const int InformationMessageKind = 0;

        public const int RewardFeatureStartedYear = 2017;
    }
}
