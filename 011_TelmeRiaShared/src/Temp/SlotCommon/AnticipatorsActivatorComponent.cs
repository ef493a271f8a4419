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
            int num = 0;
            int num2 = _anticipationIcons.Length;
            while (num < num2)
            {
                ControlNode[] array = new ControlNode[_slotColumns];
                ControlNode[] array2 = new ControlNode[_slotColumns];
                int num3 = _anticipationIcons[num];
                int num4 = 0;
                int slotColumns = _slotColumns;
                while (num4 < slotColumns)
                {
                    array[num4] = _slotScene.BfSearch<ControlNode>(string.Format("reel_{0}_anticipation_{1}_video", num4, num3));
                    array2[num4] = _slotScene.BfSearch<ControlNode>(string.Format("reel_{0}_anticipation_{1}", num4, num3));
                    _tickable.AddChild(array[num4]);
                    _tickable.AddChild(array2[num4]);
                    num4++;
                }
                list.Add(new CompositeReelAnimationActivator(new List<IReelAnimationActivator>
                {
                    new AnticipatorActivator(array, null),
                    new AnticipatorActivator(array2, null)
                }));
                num++;
            }

            return list;
        }
    }
}
