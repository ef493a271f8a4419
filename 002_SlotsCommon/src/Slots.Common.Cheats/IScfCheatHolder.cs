/*
 * Stores a list of cheat models through Update and returns it through GetCheats.
 */
using System.Collections.Generic;

namespace Slots.Common.Cheats
{
    public interface IScfCheatHolder
    {
        void Update(IList<ScfCheatModel> cheats);
        IList<ScfCheatModel> GetCheats();
    }
}
