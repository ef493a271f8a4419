/*
 * Exposes the machine environment's icon enumerator as a slot component. Every member forwards to
 * whatever enumerator the environment holds at the moment of the call, and nothing is cached here.
 * Reels, win tapes and win indexes set through the setters therefore live in that one enumerator,
 * and every other holder of it sees them.
 */
using ReelsEngine;
using System.Collections.Generic;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's icon enumerator as a service, read from the machine environment.</summary>
    public class IconEnumeratorDecoratorComponent : SlotComponent, IIconEnumerator
    {
        /// <summary>
        /// Read anew on each access, so a replaced enumerator is followed without rebuilding this
        /// component.
        /// </summary>
        private IIconEnumerator Enumerator => MachineEnvironment.IconEnumerator;

        public int GetNext(int reel, uint enumerationId) => Enumerator.GetNext(reel, enumerationId);
        public int GetInitial(int reel, uint enumerationId) => Enumerator.GetInitial(reel, enumerationId);
        public void SetInitialReels(List<List<int>> initialReels) => Enumerator.SetInitialReels(initialReels);
        public void SetSpinedReels(List<List<int>> spinedReels) => Enumerator.SetSpinedReels(spinedReels);
        public void SetWinTapes(int reel, IEnumerable<int> tapes) => Enumerator.SetWinTapes(reel, tapes);
        public void SetMappedWinIndex(int reel, int line, uint enumerationId) => Enumerator.SetMappedWinIndex(reel, line, enumerationId);
        public void SetWinIndex(int reel, int line, int winIndex) => Enumerator.SetWinIndex(reel, line, winIndex);
    }
}
