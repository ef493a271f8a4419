/*
 * Adapts Slot366ProgressDto to the shared progress-state converter by copying its State list into
 * a ProgressStateDto and handing conversion or mapping to ProgressStateProvider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot366.Providers.Progression
{
    public class Slot366ProgressStateProvider
        : IProvider<Slot366ProgressDto, MaasProgressStateModel>
    {
        private readonly ProgressStateProvider _progressStateProvider;

        public Slot366ProgressStateProvider(ProgressStateProvider progressStateProvider)
        {
            _progressStateProvider = progressStateProvider;
        }

        public MaasProgressStateModel ConvertObject(Slot366ProgressDto obj)
        {
            // An empty State list gives null instead of a model, which lets
            // Slot366MaasSpinResponseProvider fall through to its progress-update branch; a null
            // State throws here, and Map makes no such check.
            if (obj.State.Count == 0)
            {
                return null;
            }
            
            var progressStateDto = new ProgressStateDto {State = obj.State};

            return _progressStateProvider.ConvertObject(progressStateDto);
        }

        public void Map(Slot366ProgressDto source, MaasProgressStateModel target)
        {
            var progressStateDto = new ProgressStateDto {State = source.State};
            _progressStateProvider.Map(progressStateDto, target);
        }
    }
}
