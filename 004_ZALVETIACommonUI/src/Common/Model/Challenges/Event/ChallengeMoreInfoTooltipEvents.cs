/*
 * Declares two event messages. One carries read-only tooltip content, an icon and a screen
 * position. The other carries no data.
 */
using Monosyne;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.Model.Challenges.Event
{
	public class ChallengeMoreInfoTooltipShowEvent
	{
		public readonly bool IsCompleted;
		public readonly Vector2D Position;
		public readonly string Description;
		public readonly SpriteNode Icon;
		public readonly string Name;
		public readonly string ImageUrl;

		/// <summary>
		/// Every field is readonly, so the tooltip content is fixed once the event is built.
		/// </summary>
		public ChallengeMoreInfoTooltipShowEvent(string name, string description, SpriteNode icon, Vector2D position,
			bool isCompleted)
		{
			Name = name;
			Description = description;
			Icon = icon;
			Position = position;
			IsCompleted = isCompleted;
		}
	}

	/// <summary>
	/// Empty marker type; its arrival is the whole message.
	/// </summary>
	public class ChallengeMoreInfoTooltipCloseEvent
	{
	}
}
