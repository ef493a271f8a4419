/*
 * Holds one public field telling whether email consent was accepted.
 */
namespace Slots.Common.API.Model.EmailConsent
{
	public class EmailConsentStatusDto
	{
		public bool ConsentAccepted;
	}
}
