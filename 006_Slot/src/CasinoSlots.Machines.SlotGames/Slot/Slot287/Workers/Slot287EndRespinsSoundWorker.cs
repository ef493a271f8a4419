/*
 * Worker that plays the respin end sound through the sound provider and returns an already
 * completed task, so nothing waits on the sound and the token is not checked.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot137.Respins;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287EndRespinsSoundWorker : IWorker {
        private readonly ISlot137RespinSoundsProvider _soundsProvider;

        public Slot287EndRespinsSoundWorker(ISlot137RespinSoundsProvider soundsProvider) {
            _soundsProvider = soundsProvider;
        }

        public Task DoWorkAsync(CancellationToken token) {
            _soundsProvider.PlayRespinEndSound();
            return Task.CompletedTask;
        }
    }
}
