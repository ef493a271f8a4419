/*
 * Finds icons to substitute on the current stop response's view reels. Only when reel index 2
 * contains icon id 15 does it scan every reel position and return each cell whose id is among the
 * requested ones; otherwise it returns an empty list. Initialize must run before FindIcons,
 * because it supplies the state machine the reels are read from.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;

namespace TelmeRia.Slot.Slot.Slot135.WildAnimations
{
    internal class Slot135IconsFinder : IIconsFinder
    {
        private IGameStateMachine<SpinResponse> _gameStateMachine;
        /// <summary>
        /// Re-read on every access, so each call sees the state machine's latest stop response.
        /// </summary>
        private List<List<int>> ViewReels
        {
            get { return _gameStateMachine.Stop.CurrentResponse.ViewReels; }
        }


        public virtual IList<IconIndex> FindIcons(params int[] icons)
        {
            // Needs at least three reels. For example, reel 2 = [3, 15, 7] lets the scan proceed,
            // while a reel 2 without 15 returns an empty list at once.
            if (!ViewReels[2].Contains(15))
            {
                return new List<IconIndex>();
            }
            return GetWildList(icons);
        }

        public void Initialize(MachineEnvironment machineEnvironment)
        {
            _gameStateMachine = ((AbstractReelsGame) machineEnvironment.ReelsGame).GameEnvironment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();
        }

        protected List<IconIndex> GetWildList(params int[] iconsForSubstitute)
        {
            List<IconIndex> list = new List<IconIndex>();
            // Outer index is the reel and inner index the row. For example, icons {19} on [[19,
            // 1], [2, 4], [15, 19]] gives (0, 0, 19) and (2, 1, 19).
            for (int i = 0; i < ViewReels.Count; i++)
            {
                for (int j = 0; j < ViewReels[i].Count; j++)
                {
                    int iconId = ViewReels[i][j];
                    if (iconsForSubstitute.Contains(iconId))
                    {
                        list.Add(new IconIndex(i, j, iconId, true));
                    }
                }
            }
            return list;
        }
    }
}
