/*
 * Unknown is 0, so a value that was never set reads as Unknown rather than Accepted or Rejected.
 */
namespace ZALVETIA.Common.UI.UserInterface.TailoredAds
{
    public enum CCPAResult
    {
        Unknown,
        Accepted,
        Rejected
    }
}
