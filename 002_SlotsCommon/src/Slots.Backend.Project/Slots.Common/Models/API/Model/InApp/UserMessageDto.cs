/*
 * Raw in-app message whose integer codes and expiration UserMessage turns into enums and a
 * DateTime; bonuses nest by action code, then by choice key.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.LobbyService.InApp;

namespace Slots.Common.API.Model.InApp
{
	public class UserMessageDto
	{
		public long id;
		public string name;
		public int contentType;
		public int @event;
		public long expiration;
		public int priority;
		public int viewCount;
		public IDictionary<int, IDictionary<int, UserMessageBonusDto>> bonuses;
		public UserMessageDataDto data;
	}
}
