/*
 * The album walkthrough screen's only member takes a reward value.
 */
namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Walkthrough
{
    public interface IAlbumWalkthroughScreen
    {
        void SetReward(long reward);
    }
}
