namespace TelmeRia.Slot.Slot.Slot240.FreeSpins
{
    using System;
    using TelmeRia.Core;
    using TelmeRia.Shared.Slot.ReelEngineInfra;

    /// <summary>Sets every stopped icon of a reel engine to a random icon id between two ids (both included).</summary>
    public class InitialReelsSetter : IInitialReelsSetter
    {
        private readonly Random _random = new Random();

        public void SetRandom(ReelEngine engine, int minIconId, int maxIconId)
        {
            for (var reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
            {
                for (var line = 0; line < engine.ReelConfig.LineCount; line++)
                {
                    engine.SetIconId(reel, line, _random.Next(minIconId, maxIconId + 1));
                }
            }
        }
    }
}
