/*
 * Random-slot sounds component for slot 181. It refuses to run whenever a super-stack detector,
 * built over the wild icon indices, finds a valid super stack in the current spin. Otherwise it
 * defers to the base decision.
 */
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot181
{
    class Slot181RandomSlotSoundsComponent : RandomSlotSoundsComponent
    {
        private readonly IGraphicsSlotParams _slotParams;
        private BaseStackDetector _stackDetector;

        public Slot181RandomSlotSoundsComponent(IGraphicsSlotParams slotParams, ISlotSceneProvider slotSceneProvider,
            IGameStateMachine<SpinResponse> stateMachine, bool isMultipler = false)
            : base(slotSceneProvider, stateMachine, isMultipler)
        {
            _slotParams = slotParams;
        }

        public override void Initialize()
        {
            base.Initialize();

            var viewSize = new Size(_slotParams.ReelCount, _slotParams.LineCount);
            // The detector is built in Initialize, not in the constructor, so CanRun needs
            // Initialize first. Both sizes passed are reel count by line count.
            _stackDetector = new ViewReelsSuperStackDetector(viewSize, viewSize,
                _slotParams.WildIcons.Select(i => i.IconIndex).ToList());
        }

        /// <summary>
        /// A valid super stack takes priority: false is returned before base.CanRun is ever
        /// consulted.
        /// </summary>
        protected override bool CanRun(SpinResponse current, SpinResponse previous)
        {
            if (_stackDetector
                .GetSuperStack(current)
                .IsValid)
            {
                return false;
            }

            return base.CanRun(current, previous);
        }
    }
}
