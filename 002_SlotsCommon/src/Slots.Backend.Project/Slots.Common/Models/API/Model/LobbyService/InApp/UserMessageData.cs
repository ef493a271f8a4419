/*
 * Client view of a message's data: the constructor copies display, timer, video and label settings
 * from the raw dto, casts type and action codes to enums, and builds the action list from the
 * dto's actions array or else from its single action and actionData fields.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.InApp;

namespace Slots.Common.API.Model.LobbyService.InApp
{
	public class UserMessageData
	{
		public MessageType Type;
		public int Group;
		public int Rotation;
		public string Url;
		public bool WithoutCloseButton;
		public bool IsTimerEnabled = false;
		public string FinePrint;
		public string TimerText;
		public string VersionUpdateNotificationText;
		public int VersionUpdateNotificationTimeout;
		public string ImageUrl;
		public string PollId;
		public string Background;
		public bool ShowGameIndication;
		public string Title;
		public bool ShowEliteRibbon;
		public string CtaText;
		public bool RunInLoop;
		public bool HideReplayIcon;

		/// <summary>
		/// Left null here; UserMessage fills it for video messages.
		/// </summary>
		public VideoUrl VideoUrl;

		/// <summary>
		/// Without a dto this single CloseStandardPopup action remains, and every other path also
		/// leaves at least one action, so First in Action and ActionData does not throw.
		/// </summary>
		public IList<UserMessageAction> Actions { get; } =
			new List<UserMessageAction>
			{
				new UserMessageAction(MessageAction.CloseStandardPopup, null)
			};

		public MessageAction Action => Actions.First().Action;
		public string ActionData => Actions.First().ActionData;

		/// <summary>
		/// Null when there is no dto or the dto has no labels; labels with null or empty text are
		/// dropped.
		/// </summary>
		public IList<UserMessageLabel> Labels { get; }

		public UserMessageData(UserMessageDataDto dto = null)
		{
			if (dto == null)
				return;

			Type = (MessageType)dto.type;
			Group = dto.group;
			Rotation = dto.rotation;
			Url = dto.url;
			WithoutCloseButton = dto.withoutCloseButton;
			IsTimerEnabled = dto.showTimer;
			FinePrint = dto.finePrint;
			TimerText = dto.timerText;
			VersionUpdateNotificationText = dto.upgradeVersionText;
			VersionUpdateNotificationTimeout = dto.showTime;
			this.ImageUrl = dto.imageUrl;
			this.PollId = dto.pollId;
			this.Background = dto.background;
			this.ShowGameIndication = dto.showGameIndication;
			this.Title = dto.title;
			this.ShowEliteRibbon = dto.showEliteRibbon;
			this.CtaText = dto.ctaText;
			this.RunInLoop = dto.loopVideo;
			this.HideReplayIcon = dto.hideReplayIcon;

			var actions = dto.actions?.Select(t => new UserMessageAction((MessageAction)t.action, t.actionData)).ToList();
			this.Actions = actions;
			
			// A null or empty actions array falls back to one action built from the dto's action
			// and actionData fields.
			if (actions?.Any() != true)
			{
				this.Actions = new List<UserMessageAction>
				{
					new UserMessageAction((MessageAction)dto.action, dto.actionData)
				};
			}

			this.Labels = dto.labels?
										.Where(l => !string.IsNullOrEmpty(l.text))
										.Select(l => new UserMessageLabel(l.text, l.style, l.align, l.coordinates))
										.ToList();
		}
	}
}
