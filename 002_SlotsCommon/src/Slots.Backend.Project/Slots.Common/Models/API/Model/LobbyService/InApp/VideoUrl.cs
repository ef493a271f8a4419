/*
 * Holds an adaptive and a regular video URL and reports which are present.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.LobbyService.InApp
{
	public class VideoUrl
	{
		public string AdaptiveUrl { get; }

		public string RegularUrl { get; }

		public VideoUrl(string adaptiveUrl, string regularUrl)
		{
			this.AdaptiveUrl = adaptiveUrl;
			this.RegularUrl = regularUrl;
		}

		private const string Mp4 = ".mp4";

		/// <summary>
		/// Needs a non-empty regular URL ending in .mp4; the EndsWith check is case-sensitive, so
		/// clip.MP4 gives false.
		/// </summary>
		public bool CanUseAdaptivePlayer => !string.IsNullOrEmpty(this.RegularUrl) && this.RegularUrl.EndsWith(Mp4);

		public bool HasAdaptiveUrl => !this.AdaptiveUrl.IsNullOrEmpty();

		public bool HasRegularUrl => !this.RegularUrl.IsNullOrEmpty();
	}
}
