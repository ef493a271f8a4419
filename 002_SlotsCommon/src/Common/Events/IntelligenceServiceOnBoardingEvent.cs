/*
 * Carries an IntelligenceOnboardingModel in a public field, which handlers can overwrite after
 * construction.
 */
using Slots.Common.Lobby.Model;

namespace Slots.Common.Events
{
    public class IntelligenceServiceOnBoardingEvent
    {
        public IntelligenceOnboardingModel MessagePayload;

        public IntelligenceServiceOnBoardingEvent(IntelligenceOnboardingModel messagePayload)
        {
            MessagePayload = messagePayload;
        }
    }
}
