/*
 * Sets the rising main wild meter's colour from a free-spins mode id. The table is built once in
 * the constructor, and SetColor runs the entry for the given id. Single-colour ids 0 to 2 use
 * their own colour. Combined ids follow the meter that receives the flights in the wild meter
 * sequences: 3 uses purple, and 4, 5 and 6 use gold. Id -1 shows the meter instead of recolouring
 * it, and any other id throws KeyNotFoundException.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Wild.View;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332FsMainWildMeterController
    {
        private readonly Dictionary<int, System.Action> _actions;

        public Slot332FsMainWildMeterController(
            Slot332RisingMainWildMeterController risingMainWildMeterController,
            Slot332WildConfig wildConfig)
        {
            // MonochromeWildById is keyed by the wild ids' string form. The lookups sit inside
            // lambdas, so a missing entry throws when SetColor runs, not during construction.
            _actions = new Dictionary<int, System.Action>
            {
                {0, () => risingMainWildMeterController.SetColor(wildConfig.MonochromeWildById[wildConfig.RedWildId.ToString()])},
                {1, () => risingMainWildMeterController.SetColor(wildConfig.MonochromeWildById[wildConfig.PurpleWildId.ToString()])},
                {2, () => risingMainWildMeterController.SetColor(wildConfig.MonochromeWildById[wildConfig.GoldWildId.ToString()])},
                {5, () => risingMainWildMeterController.SetColor(wildConfig.MonochromeWildById[wildConfig.GoldWildId.ToString()])},
                {3, () => risingMainWildMeterController.SetColor(wildConfig.MonochromeWildById[wildConfig.PurpleWildId.ToString()])},
                {4, () => risingMainWildMeterController.SetColor(wildConfig.MonochromeWildById[wildConfig.GoldWildId.ToString()])},
                {6, () => risingMainWildMeterController.SetColor(wildConfig.MonochromeWildById[wildConfig.GoldWildId.ToString()])},
                {-1, risingMainWildMeterController.Show}
            };
        }

        public void SetColor(int fsModeId)
        {
            _actions[fsModeId]();
        }
    }
}
