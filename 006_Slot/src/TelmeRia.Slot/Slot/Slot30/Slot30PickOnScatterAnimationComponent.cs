using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ScatterGame;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot30
{
    /// <summary>
    /// Slot 30's scatter win: the scatter line animates the icons that start its pick game (the scatter type's icon),
    /// or the slot's scatter icons when its scatter game is no pick game.
    /// </summary>
    public class Slot30PickOnScatterAnimationComponent : ScatterAnimationComponent
    {
        private readonly ScatterType _scatterType;

        public Slot30PickOnScatterAnimationComponent(ScatterType scatterType)
        {
            _scatterType = scatterType;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            if (!_scatterType.IsPickGame)
            {
                return base.BuildScatterLineAnimation(response);
            }

            return new ScatterLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                new[] { _scatterType.IconId });
        }
    }
}
