/*
 * Lists display modes for an offer, with None as the zero default.
 */
namespace Slots.Common.Managers.PersonalOffer
{
	public enum PersonalOfferDisplayMode
	{
		None,
		Newsfeed,
		Story
	}
}
