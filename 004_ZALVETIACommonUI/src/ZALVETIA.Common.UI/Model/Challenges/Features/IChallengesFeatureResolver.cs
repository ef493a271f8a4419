/*
 * Answers whether a given challenge feature is available for a challenge group.
 */
using Slots.Common.API.Model.Challenges;

namespace ZALVETIA.Common.Model.Challenges.Features
{
    public interface IChallengesFeatureResolver
    {
        bool IsFeatureAvailable(ChallengesFeature feature, ChallengesGroup group);
    }
}
