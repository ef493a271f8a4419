using Slots.Common.FeatureChecker;

namespace Slots.Common.Scene.Resources
{
    /// <summary>
    /// The facelift (the reskinned UI) as the features give it now: off unless its download and its use are on, and
    /// then its assets are not ready, as no reskin package of its group is downloaded. The lobby v2 is not in this game.
    /// </summary>
    public class FaceliftFeatureChecker : IFaceliftFeatureChecker
    {
        private readonly IFeaturesChecker _featuresChecker;

        public FaceliftFeatureChecker(IFeaturesChecker featuresChecker)
        {
            _featuresChecker = featuresChecker;
        }

        public string AssetsGroup { get { return "Facelift"; } }

        public bool FaceliftEnabled()
        {
            return GetFaceliftStatus() == FaceliftStatus.Ready;
        }

        public FaceliftStatus GetFaceliftStatus()
        {
            if (!_featuresChecker.IsInitialized)
                return FaceliftStatus.FeatureCheckerNotInitialized;
            return _featuresChecker.IsEnabledAll(FeatureType.UiReskinDownload, FeatureType.UiReskinUse)
                ? FaceliftStatus.AssetsNotReady
                : FaceliftStatus.FeatureDisabled;
        }

        public bool IsLobbyV2Enabled()
        {
            return false;
        }
    }
}
