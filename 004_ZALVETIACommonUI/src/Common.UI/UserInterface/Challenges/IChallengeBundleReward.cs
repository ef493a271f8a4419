/*
 * Bundle reward that is read back as a caller-chosen type T.
 */
namespace ZALVETIA.Common.UI.UserInterface.Challenges
{
    public interface IChallengeBundleReward
    {
        T GetReward<T>();
    }
}
