/*
 * Game parameters that overwrite the start-game response's initial and spun reel views with random
 * windows cut from the configured reel strips. The base validation runs first. The overwrite is
 * skipped when the response, the config or either reel view is null.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot66
{
    class Slot66Params : DefaultGraphicsSlotParams
    {
        private System.Random rand = new System.Random();

        public Slot66Params(FooterType footerType)
        {
            FooterType = footerType;
        }

        public override void ValidateStartGameResponse(StartGameResponse gameResp, IGameConfig gameConfig)
        {
            base.ValidateStartGameResponse(gameResp, gameConfig);
            if (gameResp == null || gameConfig == null || gameResp.SpinedReels == null || gameResp.InitialReels == null)
                return;
           
            AssignWithSelection(ref gameResp.InitialReels, gameConfig.StaticConfig.SpinedReels);
            AssignWithSelection(ref gameResp.SpinedReels, gameConfig.StaticConfig.SpinedReels);
        }

        // assign just visible iconss from SpinedReels (rand selection)
        private void AssignWithSelection(ref List<List<int>> dest, List<List<int>> configReels)
        {
            // The views are row-major: each inner list is one line holding one symbol per reel.
            // The row count is read from the incoming view before that view is replaced.
            var lineCount = dest.Count;
            dest = new List<List<int>>();
            for (var j = 0; j < lineCount; j++)
            {
                dest.Add(new List<int>());
            }

            for (var i = 0; i < ReelCount; i++)
            {
                // The start index is drawn from 0 to strip length minus line count, so the whole
                // window fits on the strip. Example: a 20-symbol strip with 3 lines gives
                // rand.Next(18), a start from 0 to 17, and at most symbols 17 to 19.
                var randIndex = rand.Next(configReels[i].Count - lineCount + 1);
                for (int j = 0, n = randIndex; j < lineCount; j++, n++)
                {
                    // Copies consecutive strip symbols down the column, so row j gets the symbol
                    // at the start index plus j.
                    dest[j].Add(configReels[i][n]);
                }
            }
        }
    }
}
