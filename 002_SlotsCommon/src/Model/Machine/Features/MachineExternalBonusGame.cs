/*
 * Names a game type and lists the string uids that belong to it.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class MachineExternalBonusGame
    {
        public string GameType { get; set; }
        public IList<string> GameUids { get; set; }
    }
}
