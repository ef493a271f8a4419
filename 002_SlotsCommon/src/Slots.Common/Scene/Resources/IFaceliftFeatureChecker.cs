/*
 * Reports whether facelift is enabled, its readiness status, its asset group, and whether lobby V2
 * is enabled.
 */
namespace Slots.Common.Scene.Resources
{
    public interface IFaceliftFeatureChecker
    {
        bool FaceliftEnabled();

        FaceliftStatus GetFaceliftStatus();

        string AssetsGroup { get; }
        bool IsLobbyV2Enabled();
    }
}
