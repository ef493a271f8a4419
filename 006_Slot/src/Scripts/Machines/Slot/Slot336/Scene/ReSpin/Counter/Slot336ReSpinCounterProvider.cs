/*
 * Converts server re-spin counter data into counter models whose names match the counter widget
 * types. The name prefix comes from the config entry for the given re-spin mode id.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Counter
{
    [UsedImplicitly]
    public class Slot336ReSpinCounterProvider : ISlot336ReSpinCounterProvider
    {
        #region Fields

        private readonly Slot336ReSpinConfig _reSpinConfig;

        #endregion

        #region Constructor

        public Slot336ReSpinCounterProvider(Slot336ReSpinConfig reSpinConfig)
        {
            _reSpinConfig = reSpinConfig;
        }

        #endregion

        #region Methods

        public Slot336ReSpinCountersModel Convert(List<Slot336ReSpinCounterInfo> dto, int reSpinModeId)
        {
            // With no matching mode id, counterState is null and interpolation turns it into an
            // empty string, giving names like "_2".
            var counterState = _reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId == reSpinModeId)?.CounterState;
            // A counter is active only while its server count is above zero, and Reset is copied
            // as is. For example, prefix "S" with id 2 and count 0 gives an inactive "S_2".
            return new Slot336ReSpinCountersModel(dto.Select(x => new Slot336ReSpinCounterModel
            {
                Id = x.ReSpinCounterId,
                Name = $"{counterState}_{x.ReSpinCounterId}",
                Count =  x.ReSpinCount,
                Reset = x.Reset,
                IsActive = x.ReSpinCount > 0
            }).ToList());
        }

        #endregion
    }
}
