/*
 * In-app message from the server, kept as raw strings for status, type, action name, action data
 * and url. Read-only properties turn these into enums on each read, except UsedContentType, which
 * computes once and caches in _contentType. The == operator matches on id, url and derived
 * formation.
 */
using System;
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.InApp
{
	[RpcObject("com.telrania.casino.messages.helpers.MessageItem")]
	public class MessageItem
	{
		/// <summary>
		/// Exact, case-sensitive actionName that marks a video-with-share message in
		/// UsedContentType.
		/// </summary>
		private const string PersonalizedVideoWithShare = "Personalized Video With Share";
		public string status { get; set; }

		public string actionData { get; set; }

		public string type { get; set; }

		public string actionName { get; set; }

		public string url { get; set; }

		public int messageId { get; set; }

		public int motionTime { get; set; }

		/// <summary>
		/// Enum.TryParse is case-sensitive here and also accepts numeric text, so "2" gives
		/// Promotional; null or unmatched text gives Undefined.
		/// </summary>
		public MessageType Type
		{ 
			get 
			{
				MessageType ret;
				if (Enum.TryParse(type, out ret))
				{
					return ret;
				}
				else
				{
					return MessageType.Undefined;
				}
            }
		}

		/// <summary>
		/// Parsed like Type: "Published" gives Published, while "published" or null give Undefined.
		/// </summary>
		public MessageStatus Status
		{
			get 
			{
				MessageStatus ret;
				if (Enum.TryParse(status, out ret))
				{
					return ret;
				}
				else
				{
					return MessageStatus.Undefined;
				}
			}
		}

		/// <summary>
		/// Matches lower-cased actionData against fixed tokens, so "#BUY" gives Buy; null or any
		/// other text gives Unknown.
		/// </summary>
		public MessageActionData ActionData
		{
			get 
			{
				if (actionData == null)
				{
					return MessageActionData.Unknown;
				}

				switch (actionData.ToLower())
				{
					case "#buy":
						return MessageActionData.Buy;
					case "#tr":
						return MessageActionData.Tr;
					case "#tr_sign_up":
						return MessageActionData.TrSignup;
					case "#inv":
						return MessageActionData.Invite;
					case "#rfl":
						return MessageActionData.Raffle;
					default:
						return MessageActionData.Unknown;
				}
			}
		}

		/// <summary>
		/// A null actionName is read as empty and, like any unlisted name, maps to NoAction;
		/// matching ignores case.
		/// </summary>
		public MessageAction Action
		{
			get
			{
				switch ((actionName ?? string.Empty).ToLower())
				{
					case "no action":
						return MessageAction.NoAction;
					case "give coupon":
						return MessageAction.GiveCoupon;
					case "email permission":
						return MessageAction.GetEmailPermission;
					case "open link":
						return MessageAction.OpenLink;
					case "open message":
						return MessageAction.OpenMessage;
					case "open inner tab - buy coins":
						return MessageAction.OpenPaymentPage;
					case "open slot machine":
						return MessageAction.OpenMachine;
					case "open purchase double xp":
						return MessageAction.PurchaseXpMultiplier;
					case "open deposit box":
						return MessageAction.OpenDepositBox;
					case "open time travel bonus":
						return MessageAction.OpenTimeTravelBonus;
					case "open xmas room":
						return MessageAction.OpenXmasRoom;
					case "open xmas2 room":
						return MessageAction.OpenXmas2Room;
					default:
						return MessageAction.NoAction;
				}
			}
		}

		/// <summary>
		/// Checks "narrow" before "wide", so a url containing both gives Narrow; a null, empty or
		/// keyword-free url gives Empty.
		/// </summary>
		public MessageFormation Formation
		{
			get
			{
				if (String.IsNullOrEmpty(url))
				{
					return MessageFormation.Empty;
				}

				var lowerUrl = this.url.ToLower();
				if (lowerUrl.Contains("narrow"))
				{
					return MessageFormation.Narrow;
				}
				else if (lowerUrl.Contains("wide"))
				{
					return MessageFormation.Wide;
				}
				else
				{
					return MessageFormation.Empty;
				}
			}
		}

		/// <summary>
		/// Two nulls are equal; a null against a non-null never is. The class has no Equals
		/// override, so the Equals call is reference identity; failing that, both must share
		/// messageId, url by string.Compare (two null urls match) and Formation.
		/// </summary>
		public static bool operator ==(MessageItem first, MessageItem second)
		{
			if (ReferenceEquals(first, null) && ReferenceEquals(second, null))
			{
				return true;
			}
			if (!ReferenceEquals(first, null) && first.Equals(second))
			{
				return true;
			}

			return  !ReferenceEquals(first, null) && 
					!ReferenceEquals(second, null) && 
					first.messageId == second.messageId && 
					string.Compare(first.url, second.url) == 0 && 
					first.Formation == second.Formation;
		}

		public static bool operator !=(MessageItem first, MessageItem second)
		{
			return !(first == second);
		}

		/// <summary>
		/// True for OpenPaymentPage, PurchaseXpMultiplier, or OpenLink whose actionData is "#buy"
		/// in any case.
		/// </summary>
		public bool IsForPaymentPage
		{
			get
			{
				return Action == MessageAction.OpenPaymentPage ||
					   (Action == MessageAction.OpenLink && ActionData == MessageActionData.Buy) ||
					   Action == MessageAction.PurchaseXpMultiplier;
			}
		}

		/// <summary>
		/// Starts at ContentType.Unknown, which UsedContentType treats as not yet computed.
		/// </summary>
		private ContentType _contentType;

		/// <summary>
		/// Computed on first read and kept, so later changes to url, actionName or actionData have
		/// no effect. Video-with-share needs non-null actionData plus the exact actionName;
		/// otherwise the path decides: an absolute URL with path "/a/clip.BIK" and a query string
		/// yields that path, and the case-insensitive ".bik" test gives Video; a relative url is
		/// tested as is, a null one as empty, giving Image.
		/// </summary>
		public ContentType UsedContentType
		{
			get
			{
				if (_contentType == ContentType.Unknown)
				{
					if (actionData != null && actionName == PersonalizedVideoWithShare)
					{
						_contentType = ContentType.VideoWithShare;
					}
					else
					{
						Uri uriResult;
						string path = Uri.TryCreate(url, UriKind.Absolute, out uriResult) ? uriResult.AbsolutePath : (url ?? string.Empty);
						_contentType = path.EndsWith(".bik", StringComparison.OrdinalIgnoreCase) ?
											ContentType.Video : ContentType.Image;
					}
				}

				return _contentType;
			}
		}

		public enum MessageFormation
		{
			Narrow = 0,
			Wide = 1,
			Empty = 2
		}

		public enum MessageType
		{
			Undefined = 0,
			Notification = 1,
			Promotional = 2,
			Forced = 3,
			OnceTimePromotional = 4,
			MCA = 5,
			SurveyMonkey = 6
		}

		public enum MessageStatus
		{
			Undefined = 0,
			Published = 1,
			Previewed = 2
		}

		public enum ContentType
		{
			Unknown = 0,
			Image = 1,
			Video = 2,
			VideoWithShare = 3
		}

		public enum MessageActionData
		{
			Unknown = 0,
			Buy = 1,
			Tr = 2,
			TrSignup = 3,
			Invite = 4,
			Raffle = 5
		}

		public enum MessageAction
		{
			NoAction = 0,
			GiveCoupon = 1,
			GetEmailPermission = 2,
			OpenLink = 3,
			OpenMessage = 4,
			OpenPaymentPage = 5,
			OpenMachine = 6,
			PurchaseXpMultiplier = 7,
			OpenDepositBox = 8,
			OpenTimeTravelBonus = 9,
			OpenXmasRoom = 10,
			OpenXmas2Room = 11
		}
	}
}
