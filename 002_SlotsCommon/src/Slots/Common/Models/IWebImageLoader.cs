/*
 * Declares an image loader that is marked obsolete in favor of ILoadImageHelperV2. Its methods
 * fetch a URL as a stream, an image or a sprite frame sheet. Each method takes optional
 * cancellation, a forceReload flag and an HTTP timeout.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Images;
using Monosyne.Sprite;

namespace Slots.Common.Models
{
	[System.Obsolete("Use ILoadImageHelperV2 instead.")]
	public interface IWebImageLoader
	{
		/// <summary>
		/// Loads stream in queue
		/// </summary>
		Task<Stream> LoadInQueue(string url, CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, System.TimeSpan httpTimeOut = default(System.TimeSpan));
		/// <summary>
		/// Loads stream out of queue
		/// </summary>
		Task<Stream> Load(string url, CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, System.TimeSpan httpTimeOut = default(System.TimeSpan));
		/// <summary>
		/// The optional arguments default to no cancellation, no forced reload and a zero TimeSpan
		/// timeout. How a zero timeout is treated is left to the implementation.
		/// </summary>
		Task<Image> LoadAsImage(string url, ImageOption options = default(ImageOption), CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, System.TimeSpan httpTimeOut = default(System.TimeSpan));
		Task<SpriteFrameSheet> LoadAsSpriteFrameSheet(string url, CancellationToken cancellationToken = default(CancellationToken), bool forceReload = false, System.TimeSpan httpTimeOut = default(System.TimeSpan));
	}
}
