/*
 * Holds a string-keyed map of integer values in a public field.
 */
using System.Collections.Generic;

namespace Slots.Common.Lobby.Model
{
    public class IntelligenceOnboardingModel
    {
        public Dictionary<string, int> properties;
    }
}
