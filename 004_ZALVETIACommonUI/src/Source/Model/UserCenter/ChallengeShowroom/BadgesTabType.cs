/*
 * The five badge tabs of the challenge showroom, from Daily to Special.
 */
namespace ZALVETIA.Common.Model.UserCenter.ChallengeShowroom
{
    public enum BadgesTabType
    {
        Daily,
        Explorer,
        Power,
        Master,
        Special
    }
}
