/*
 * Pairs a scene ContainerNode with a SpotTheDiffClickSource value. Both are set only in the
 * constructor and exposed through get-only properties.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff.Helpers
{
    public class SpotTheDiffImageHolderInfo
    {
        public ContainerNode Holder { get; }
        public SpotTheDiffClickSource ClickSource { get; }

        public SpotTheDiffImageHolderInfo(ContainerNode holder, SpotTheDiffClickSource clickSource)
        {
            Holder = holder;
            ClickSource = clickSource;
        }
    }
}
