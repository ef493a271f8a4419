/*
 * Builds the anticipation animation activators and publishes them on the machine environment. Load
 * captures the tickable node, scene, reel count and configured anticipation icon ids;
 * ProcessEnvironment then builds one composite activator per icon id, in the order of the icon
 * array, from nodes found by name on each reel.
 */
using System.Collections.Generic;

using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.EnvironmentComponents;

using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotCommon
{
    public class AnticipatorsActivatorComponent : EnvironmentComponent
    {
        protected AlwaysUpdateNode _tickable;

        protected AbstractNode _slotScene;

        protected int _slotColumns;

        protected int[] _anticipationIcons;

        public override void Load(LoadContext context)
        {
            _tickable = context.Tickable;
            _slotScene = context.Scene;
            _slotColumns = context.SlotParams.ReelCount;
            _anticipationIcons = MachineEnvironment.GameConfig.AnticipationConfig.AnticipationIcons;
        }

        public override void ProcessEnvironment()
        {
            MachineEnvironment.AnticipatorActivator = CreateAnticipatorActivator();
        }

        protected virtual IList<IReelAnimationActivator> CreateAnticipatorActivator()
        {
            List<IReelAnimationActivator> list = new List<IReelAnimationActivator>();
            int anticipationIconIndex = 0;
            int anticipationIconCount = _anticipationIcons.Length;
            while (anticipationIconIndex < anticipationIconCount)
            {
                // Each icon gets two node arrays indexed by reel; with 5 reels and icon id 10, the
                // first lookups are reel_0_anticipation_10_video and reel_0_anticipation_10.
                ControlNode[] videoNodes = new ControlNode[_slotColumns];
                ControlNode[] anticipationNodes = new ControlNode[_slotColumns];
                int anticipationIconId = _anticipationIcons[anticipationIconIndex];
                int reelIndex = 0;
                int slotColumns = _slotColumns;
                while (reelIndex < slotColumns)
                {
                    videoNodes[reelIndex] = _slotScene.BfSearch<ControlNode>(string.Format("reel_{0}_anticipation_{1}_video", reelIndex, anticipationIconId));
                    anticipationNodes[reelIndex] = _slotScene.BfSearch<ControlNode>(string.Format("reel_{0}_anticipation_{1}", reelIndex, anticipationIconId));
                    // Every found node is also attached under the tickable node from the load
                    // context.
                    _tickable.AddChild(videoNodes[reelIndex]);
                    _tickable.AddChild(anticipationNodes[reelIndex]);
                    reelIndex++;
                }
                // The composite wraps a video activator and a plain anticipation activator over
                // the same reels; list position matches the icon's index in the config array, and
                // an empty icon array yields an empty list.
                list.Add(new CompositeReelAnimationActivator(new List<IReelAnimationActivator>
                {
                    new AnticipatorActivator(videoNodes, null),
                    new AnticipatorActivator(anticipationNodes, null)
                }));
                anticipationIconIndex++;
            }

            return list;
        }
    }
}
