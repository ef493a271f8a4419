/*
 * Builds a client-side in-app message from its raw dto, casting integer codes to enums, converting
 * expiration to a DateTime and wrapping bonuses and data. HTML content is then reclassified as
 * video or image by file extension, and video messages get a VideoUrl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API.Model.InApp;

namespace Slots.Common.API.Model.LobbyService.InApp
{
	public class UserMessage
	{
		public long Id;
		public string Name;
		public MessageContentType ContentType;
		public InAppEvents EventType;
		public DateTime Expiration;
		public int Priority;
		public int ViewCount;
		public List<UserMessageBonus> Bonuses;
		public UserMessageData Data;

		public string Url;
		public int VideoPlayLengthSeconds;
		public int VideoReplayLengthSeconds;
		public int VideoOriginalLengthSeconds;

		public int Group => Data.Group;
		public int Rotation => Data.Rotation;

		public string Title
		{
			get { return Data.Title; }
			set { Data.Title = value; }
		}
		
		public bool IsForPaymentPage => Data.Actions.Any(t => t.IsPaymentAction());

		private const string SupportedVideoExtension = ".bik";

		public UserMessage(UserMessageDto dto = null)
		{
			if (dto == null)
				return;
			Id = dto.id;
			Name = dto.name;
			ContentType = (MessageContentType)dto.contentType;
			EventType = (InAppEvents)dto.@event;
			Expiration = dto.expiration.ToDateTime();
			Priority = dto.priority;
			ViewCount = dto.viewCount;
			Bonuses = dto.bonuses?.Select(b => new UserMessageBonus(b.Key, b.Value)).ToList();
			Data = dto.data == null ? new UserMessageData() : new UserMessageData(dto.data);
			// Poll messages take their URL from the data background, all others from the data URL.
			Url = ContentType == MessageContentType.Poll ? Data.Background : Data.Url;

			if (ContentType == MessageContentType.Html)
			{
				var uri = new Uri(this.Url);

				// Only the path is checked, ignoring case: clip.BIK?x=1 becomes Video, banner.png
				// becomes Image; a null or relative Url makes the Uri constructor throw first.
				this.ContentType = uri.AbsolutePath.EndsWith(SupportedVideoExtension, StringComparison.OrdinalIgnoreCase) ? MessageContentType.Video : MessageContentType.Image;
			}
			if (ContentType == MessageContentType.Video)
			{
				// Runs after the HTML check, so HTML reclassified as video also gets a VideoUrl,
				// built on the resolved Url.
				Data.VideoUrl = new VideoUrl(dto.data?.adaptiveVideoUrl, Url);
			}			
		}

		public override string ToString()
		{
			return string.Format("InApp message: {0}, content: {1}", EventType.String(), ContentType);
		}
	}
}
