/*
 * Extends the API URI resolver with asset, base path, cache id, unique URL and video URL lookups.
 */
using ApiCommunication.Network;

namespace Slots.Common.Network
{
	public interface IUriResolver : IApiUriResolver
	{
        /// <summary>
        /// The new modifier hides the inherited member with the same signature. A call made through
        /// an IApiUriResolver reference binds to the base member, not to this one.
        /// </summary>
        new string GetAssetsBatchUri(string device, int width, int height, string resourceType, string lang);
		string ResolveAssets(string resourceFile);

		string GetRemoteAssetsBaseAddress();

		string GetInboxVideoTutorialUrl();

		string BasePhpPath { get; }

		string BasePath { get; }

		void SetCacheId(int cacheId);

		string GetUniqueUrl(string baseUrl);

		string GetAlbumPrologueVideoUrl();
		string GetAlbumWalkthroughVideoUrl();
		string GetPathStoryVideoUrl(string albumName);
		string GetStarConverterVideoUrl();
		string GetFourKingdomsMiniGameVideoUrl();
		string GetBingoBoardVideoUrl();
		string GetGroupCompletionVideoUrl(string albumName, string groupId);
	}
}
