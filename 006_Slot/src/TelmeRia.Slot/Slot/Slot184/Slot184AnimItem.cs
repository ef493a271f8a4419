using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot184
{
    /// <summary>
    /// What a reel's panel item of slot 184 shows (Slot184ReelAnimComponent): nothing, free spins, the wheel, or a prize,
    /// that shows on one of its two prize nodes in turn (Prize0, Prize1). The random states are FreeSpins, Wheel and Prize (1 to 3).
    /// </summary>
    internal enum ItemStates
    {
        Default = 0,
        FreeSpins = 1,
        Wheel = 2,
        Prize = 3,
        Prize0 = 4,
        Prize1 = 5
    }

    /// <summary>A reel's panel item of slot 184: its nodes, the state it shows and the prize it is about to show.</summary>
    internal class AnimItem
    {
        public ItemStates CurrentState { get; set; }

        public long Prize { get; set; }

        public ControlNode FreeSpins { get; set; }

        public ControlNode Wheel { get; set; }

        public ControlNode Prize0 { get; set; }

        public ControlNode Prize1 { get; set; }

        public IReadOnlyList<BitmapTextNode> PrizeText0 { get; set; }

        public IReadOnlyList<BitmapTextNode> PrizeText1 { get; set; }
    }
}
