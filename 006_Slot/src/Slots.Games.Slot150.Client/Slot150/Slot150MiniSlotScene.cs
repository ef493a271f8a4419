/*
 * Reuses the Slot118 mini-slot scene, including its constructor arguments, and changes only how a
 * win type maps to a state name.
 */
using TelmeRia.Slot.Slot.Slot118;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150MiniSlotScene : Slot118MiniSlotScene
    {
        public Slot150MiniSlotScene(int miniSlotIndex, IResourceFactory resourceFactory) : base(miniSlotIndex, resourceFactory)
        {
        }

        /// <summary>
        /// Returns corresponding win state name by win type
        /// </summary>
        protected override string GetWinStateNameByWinType(MiniSlotWinType winType)
        {
            // The winType argument is ignored, so every win type resolves to the same "win" state.
            return "win";
        }
    }
}
