/*
 * Maps free spin mode ids from server responses to a fixed table of mode descriptions. The current
 * mode comes from the latest spin response and prefers a retrigger mode when one is present. When
 * no spin response exists yet, it falls back to the start-game response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers
{
    public class Slot376FreeSpinsInfoProvider : ISlot376FreeSpinsInfoProvider
    {
        private readonly IResponseProvider<Slot376MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot376MaasStartGameModel> _startGameResponseProvider;

        /// <summary>
        /// Eight entries with ids 0 to 7. EngineMode is 2 exactly in the rows with
        /// IsExtendedGridMode set, and 1 in the other rows except id 0, which uses 0. Lookups match
        /// on Id, so a server id outside this table gives null.
        /// </summary>
        public List<Slot376FreeSpinsData> FreeSpinModes { get; set; } =
            new List<Slot376FreeSpinsData>
            {
                new Slot376FreeSpinsData { Id = 0, Mode = "", EngineMode = 0, IsExtendedGridMode = false, IsPowerMode = false, HasCustomProgression = false },
                new Slot376FreeSpinsData { Id = 1, Mode = "blue", EngineMode = 1, IsExtendedGridMode = false, IsPowerMode = true, HasCustomProgression = false },
                new Slot376FreeSpinsData { Id = 2, Mode = "green", EngineMode = 2, IsExtendedGridMode = true, IsPowerMode = false, HasCustomProgression = false },
                new Slot376FreeSpinsData { Id = 3, Mode = "gold", EngineMode = 1, IsExtendedGridMode = false, IsPowerMode = false, HasCustomProgression = true },
                new Slot376FreeSpinsData { Id = 4, Mode = "BLUE_GREEN", EngineMode = 2, IsExtendedGridMode = true, IsPowerMode = true, HasCustomProgression = false },
                new Slot376FreeSpinsData { Id = 5, Mode = "BLUE_RED", EngineMode = 1, IsExtendedGridMode = false, IsPowerMode = true, HasCustomProgression = true },
                new Slot376FreeSpinsData { Id = 6, Mode = "GREEN_RED", EngineMode = 2, IsExtendedGridMode = true, IsPowerMode = false, HasCustomProgression = true },
                new Slot376FreeSpinsData { Id = 7, Mode = "BLUE_GREEN_RED", EngineMode = 2, IsExtendedGridMode = true, IsPowerMode = true, HasCustomProgression = true }
            };

        public Slot376FreeSpinsInfoProvider(IResponseProvider<Slot376MaasSpinModel> responseProvider, IResponseProvider<Slot376MaasStartGameModel> startGameResponseProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        public Slot376FreeSpinsData GetCurrentMode()
        {
            // For example, a spin whose FreeSpinModeId is 1 but whose retrigger reports mode 4
            // resolves to the BLUE_GREEN entry; without a retrigger mode it resolves to blue.
            var freeSpinMode = _responseProvider.Current == null
                ? _startGameResponseProvider.Current.FreeSpinModeId
                : _responseProvider.Current.FreeSpinRetrigger?.RetriggerFsMode ?? _responseProvider.Current.FreeSpinModeId;

            return FreeSpinModes.FirstOrDefault(x => x.Id == freeSpinMode);
        }

        public Slot376FreeSpinsData GetPreviousMode()
        {
            // Uses the current spin's own FreeSpinModeId and ignores any retrigger mode, unlike
            // GetCurrentMode. It needs a current spin response.
            return FreeSpinModes.FirstOrDefault(x => x.Id == _responseProvider.Current.FreeSpinModeId);
        }
    }
}
