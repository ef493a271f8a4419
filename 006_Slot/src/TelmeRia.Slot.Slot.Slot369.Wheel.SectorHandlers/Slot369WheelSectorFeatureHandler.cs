/*
 * Sector handler that reports the type string it was built with and does no work when its sector
 * is hit; the response passes on to the result processor unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Config;

namespace TelmeRia.Slot.Slot.Slot369.Wheel.SectorHandlers
{
    public class Slot369WheelSectorFeatureHandler : ISlot369WheelSectorHandler
    {
        private readonly string _type;
        
        public Slot369WheelSectorFeatureHandler(string type)
        {
            _type = type;
        }

        public string Type()
        {
            return _type;
        }
        
        /// <summary>
        /// Returns an already completed task, so awaiting it finishes at once and the response's
        /// win amount is left as it arrived.
        /// </summary>
        public Task Handle(Slot369MaasMinigameResponse response, CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
