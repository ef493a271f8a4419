using Monosyne;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's rhombus reel engine (reels of different heights) as a service, over the machine environment's reel engine.</summary>
    public class RhombusReelEngineDecoratorComponent : ReelEngineDecoratorComponent, IRhombusReelEngine
    {
        private IRhombusReelEngine RhombusEngine => (IRhombusReelEngine)(object)MachineEnvironment.ReelEngine;

        protected override IReelEngine Engine => RhombusEngine;

        public IReadOnlyList<int> ReelsColumnsHeight => RhombusEngine.ReelsColumnsHeight;
        public IRhombusReelEngineOffsetCalculator OffsetCalculator => RhombusEngine.OffsetCalculator;

        public void Update(GameTime gameTime) => RhombusEngine.Update(gameTime);
    }
}
