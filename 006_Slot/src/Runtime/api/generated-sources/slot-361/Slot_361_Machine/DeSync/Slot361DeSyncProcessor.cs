/*
 * Checks that a response's free-spin counters fit the route it arrived on, and throws
 * MaasDeSyncException on a mismatch. ProcessData picks the check by route name.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Exceptions;
using TelmeRia.Shared.Maas.Response.Processing;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot361.DeSync
{
    public class Slot361DeSyncProcessor : IFeatureDataResponseProcessor
    {
        private IDictionary<string, Action<object>> _dictionary = new Dictionary<string, Action<object>>
        {
            {"spin", ProcessSpinRoute},
            {"freeSpin", ProcessFreeSpinRoute}
        };

        public void ProcessData(string currentRoute, object response)
        {
            // For an unknown route, processFunction stays null and the ?. call skips it.
            _dictionary.TryGetValue(currentRoute, out var processFunction);
            processFunction?.Invoke(response);
        }

        private static void ProcessSpinRoute(object response)
        {
            var spinResponse = (Slot361MaasSpinResponse) response;
            // A spin response fails when free spins exist but have moved past their start. With
            // total 10 and current 10 it passes; with total 10 and current 7 it throws; a total of
            // 0 always passes.
            if (spinResponse.FreeSpins.TotalFreeSpinAmount > 0 && spinResponse.FreeSpins.TotalFreeSpinAmount !=
                spinResponse.FreeSpins.CurrentFreeSpinAmount)
            {
                throw new MaasDeSyncException($"got the free spin response while maas route is spin");
            }
        }

        private static void ProcessFreeSpinRoute(object response)
        {
            var freeSpinResponse = (Slot361MaasFreeSpinResponse) response;
            // A total of zero means there is no free-spin round, so a freeSpin response with it is
            // rejected.
            if (freeSpinResponse.FreeSpins.TotalFreeSpinAmount == 0)
            {
                throw new MaasDeSyncException($"got the spin response while maas route is freeSpin");
            }
        }
    }
}
