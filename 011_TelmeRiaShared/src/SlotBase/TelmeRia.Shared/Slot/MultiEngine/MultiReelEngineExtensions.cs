using System.Linq;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    /// <summary>Helpers over the engines of a multi-engine slot.</summary>
    public static class MultiReelEngineExtensions
    {
        /// <summary>The index of the engine that plays now (the first active one).</summary>
        public static int GetActiveEngineIndex(this IMultiReelEngine multiReelEngine)
        {
            return multiReelEngine.ReelEngines.IndexOf(multiReelEngine.ReelEngines.First(engine => engine.Active));
        }
    }
}
