/*
 * Two ways to turn a grid of reel symbol ids into a cheat. The default applier writes a text form
 * of the grid into the game session's CheatValue. The other fills the parameters of an existing
 * cheat named CUSTOM_REELS.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Slots.Common;
using Slots.Common.Cheats;

namespace TelmeRia.Slot.CustomCheat.Applier
{
    public class DefaultCustomReelsCheatApplier : ICustomReelsCheatApplier
    {
        private readonly IGameSession _gameSession;

        public DefaultCustomReelsCheatApplier(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public void Apply(List<List<int>> viewReels)
        {
            StringBuilder sb = new StringBuilder();
            // For example, [[1,2],[3]] becomes "{1,2,};{3,};", with a trailing comma after every
            // id and a semicolon after every reel.
            foreach (var viewReel in viewReels)
            {
                sb.Append("{");
                foreach (var id in viewReel)
                {
                    sb.Append(id);
                    sb.Append(",");
                }
                sb.Append("};");
            }

            _gameSession.CheatValue = sb.ToString();
        }
    }

    public class MaasCustomReelsCheatApplier : ICustomReelsCheatApplier
    {
        private readonly IScfCheatHolder _cheatHolder;

        public MaasCustomReelsCheatApplier(IScfCheatHolder cheatHolder)
        {
            _cheatHolder = cheatHolder;
        }


        public void Apply(List<List<int>> viewReels)
        {
            var cheat = _cheatHolder.GetCheats().FirstOrDefault(c => c.Name == "CUSTOM_REELS");
            // Without a CUSTOM_REELS cheat nothing changes. Otherwise its old parameters are
            // cleared before the grid is written.
            if (cheat == null)
                return;
            cheat.Parameters.Clear();

            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    // Cells holding -1 are skipped. The key puts the inner index first, so
                    // viewReels[0][2] = 5 becomes P_2_0 = 5.
                    if (viewReels[i][j] != -1)
                        cheat.Parameters.Add(string.Format("P_{0}_{1}", j, i), viewReels[i][j]);
                }
            }
        }
    }
}
