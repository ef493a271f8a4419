/*
 * Exposes a user's XP progress in two forms: as a float and as a whole-number percentage.
 */
namespace ZALVETIA.Common.Model.XP
{
    public interface IUserXpProgress
    {
        float Progress { get; }
        
        int ProgressInPercent { get; }
    }
}
