/*
 * Immutable description of one cheat: the service it targets, a subtype, a name and a parameter
 * dictionary.
 */
using System.Collections.Generic;

namespace Slots.Common.Cheats
{
    public class ScfCheatModel
    {
        public CheatSupportedService CheatType { get; }
        public string CheatSubType { get; }
        public string Name { get; }
        public Dictionary<string, object> Parameters { get; }

        public ScfCheatModel(CheatSupportedService cheatType, string cheatSubType, string name,
            Dictionary<string, object> parameters = null)
        {
            CheatType = cheatType;
            CheatSubType = cheatSubType;
            Name = name;
            // A null argument becomes an empty dictionary, so Parameters is never null after
            // construction.
            Parameters = parameters ?? new Dictionary<string, object>();
        }
    }
}
