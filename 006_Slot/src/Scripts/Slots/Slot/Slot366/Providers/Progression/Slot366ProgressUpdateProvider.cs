/*
 * Adapts Slot366ProgressDto to the shared progress-update converter by copying its Update list
 * into a ProgressUpdateDto and handing conversion or mapping to ProgressUpdateProvider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot366.Providers.Progression
{
    public class Slot366ProgressUpdateProvider
        : IProvider<Slot366ProgressDto, MaasProgressUpdateModel>
    {
        private readonly ProgressUpdateProvider _progressUpdateProvider;

        public Slot366ProgressUpdateProvider(ProgressUpdateProvider progressUpdateProvider)
        {
            _progressUpdateProvider = progressUpdateProvider;
        }

        public MaasProgressUpdateModel ConvertObject(Slot366ProgressDto obj)
        {
            // An empty Update list gives null, so when no progress state was produced either,
            // Slot366MaasSpinResponseProvider leaves ProgressiveStates unset; a null Update throws
            // here, and Map makes no such check.
            if (obj.Update.Count == 0)
            {
                return null;
            }
            
            var progressUpdateDto = new ProgressUpdateDto {Update = obj.Update};
            return _progressUpdateProvider.ConvertObject(progressUpdateDto);
        }

        public void Map(Slot366ProgressDto source, MaasProgressUpdateModel target)
        {
            var progressUpdateDto = new ProgressUpdateDto {Update = source.Update};
            _progressUpdateProvider.Map(progressUpdateDto, target);
        }
    }
}
