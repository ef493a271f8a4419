/*
 * Asks the UI control factory to create and initialize a fly control, waiting in a way the token
 * can cancel. It then places the fly at the scatter icon node's position and returns it. The
 * caller adds the fly to its holder.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Features.Progression.Fly;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.JackpotsProgression.Fly
{
    /// <summary>
    /// Creates the object that flies from a revealed jackpot icon to its jackpot's progression, at the icon's place.
    /// </summary>
    public class Slot376JackpotFlyProgressFactory : ISlot376JackpotFlyProgressFactory
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        public Slot376JackpotFlyProgressFactory(ISlotUiControlFactory slotUiControlFactory)
        {
            _slotUiControlFactory = slotUiControlFactory;
        }

        public async Task<Slot376FlyControl> CreateFlyAsync(Slot376ScatterUiControl scatterIcon, ContainerNode holder, CancellationToken token)
        {
            // If the token is cancelled here, no fly is returned and nothing is positioned.
            var fly = await _slotUiControlFactory
                .CreateAndInitializeAsync<Slot376FlyControl>(token: token)
                .WithCancellation(token);
            // The position is copied from the scatter node's transform, so the fly starts where
            // that icon stands in its own parent's coordinates.
            fly.SetPosition(scatterIcon.Node.TransformModel.Position);
            return fly;
        }
    }
}
