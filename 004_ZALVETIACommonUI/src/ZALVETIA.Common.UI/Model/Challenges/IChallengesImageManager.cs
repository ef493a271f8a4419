/*
 * Contract for preparing challenge images from a data provider, resolving full image paths and
 * supplying an image loading helper.
 */
using ZALVETIA.Common.Images;

namespace ZALVETIA.Common.Model.Challenges
{
    public interface IChallengesImageManager
    {
        void PrepereImages(IChallengesDataProvider challengesDataProvider);
        string GetFullImagePath(string imageRelativeUrl);
        ILoadImageHelperV2 GetLoadImageHelper();
    }
}
