/*
 * Converts a story info response into a list of story items, appending a fixed video extension to
 * each video URL. With no response the list stays empty, and items are added only in the
 * constructor.
 */
using System.Collections.Generic;

namespace ZALVETIA.Common.Model.Collectibles.Models
{
	public class StoryInfo
	{
		private const string VideoFileExtension = ".bik";

		public readonly List<StoryInfoItem> StoryInfoItems = new List<StoryInfoItem>();

		public StoryInfo(Slots.Common.API.Model.Collectibles.StoryInfoResponse response = null)
		{
			if (response == null) return;

			foreach (var item in response.StoryInfo)
			{
				StoryInfoItems.Add(new StoryInfoItem
				{
					Id = item.Id,
					Description = item.Description,
					VideoUrl = item.VideoUrl + VideoFileExtension,
					ThumbnailUrl = item.ThumbnailUrl,
					PreviewUrl = item.PreviewUrl
				});
			}
		}
	}

	public class StoryInfoItem
	{
		public int Id { get; set; }
		public string Description { get; set; }
		public string VideoUrl { get; set; }
		public string ThumbnailUrl { get; set; }
		public string PreviewUrl { get; set; }
	}
}
