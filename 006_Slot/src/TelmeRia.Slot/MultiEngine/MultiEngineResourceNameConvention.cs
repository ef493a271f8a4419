using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The resource names of a slot of several reel engines: the icon holders, the line files and the lines' width node
    /// are one per engine, named with the engine's index ({0}).
    /// </summary>
    public class MultiEngineResourceNameConvention : DefaultResourceNameConvention
    {
        public override string IconsHolderName => "icons_holder_{0}";
        public override string AnimIconHolderName => "anim_icons_holder_{0}";
        public override string LinesWidthName => "lines_width_{0}";
        public override string LineFile => "slot/colorSheet_{0}.json";
        public override string LineConfigFile => "slot/lines_{0}.json";
        public override string FrameLineFile => "slot/frameSheet_{0}.json";
        public override string ReelBoundFileName => "slot/reelBounds_{0}.json";
    }
}
