/*
 * Runs the watermark step of a spin as a worker. If the current spin shows any watermark icons, it
 * reads the spin's watermark total, waits for the collector to fly the icons, and only then hands
 * the total to the album button. Both awaits use the current stage's cancellation token, so
 * leaving the stage stops the flights and the album update.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Features.Album;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot379.Features.Watermarks
{
    public class Slot379WatermarksWorker: IWorker
    {
        private readonly Slot379AlbumButtonController  _albumButtonController;
        private readonly Slot379WatermarksCollector   _watermarksCollector;
        private readonly IResponseProvider<Slot379MaasSpinModel> _spinResponseProvider;
        private readonly IStageHolder _stageHolder;
        private readonly Slot379IconsConfig _iconsConfig;

        public Slot379WatermarksWorker(Slot379AlbumButtonController albumButtonController, Slot379WatermarksCollector watermarksCollector,
            IResponseProvider<Slot379MaasSpinModel> spinResponseProvider, IStageHolder stageHolder, Slot379IconsConfig iconsConfig)
        {
            _albumButtonController = albumButtonController;
            _watermarksCollector   = watermarksCollector;
            _spinResponseProvider  = spinResponseProvider;
            _stageHolder           = stageHolder;
            _iconsConfig           = iconsConfig;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // The token comes from the current stage, so the work is bound to that stage's life.
            var stageToken = _stageHolder.CurrentStage.StageCancellationToken;
            var watermarksIcons = _spinResponseProvider.Current.ViewReels.Find(_iconsConfig.WatermarksIcons);
            // Without watermark icons the worker returns before touching the album button, which
            // therefore changes only on spins that show watermarks.
            if(watermarksIcons.IsNullOrEmpty())
                return;
            
            // Read before the flight so the value handed to the album is the one from the spin
            // that started this work.
            var currentWatermarks = _spinResponseProvider.Current.Watermarks.WatermarksSum;
            await _watermarksCollector.CollectAsync(stageToken);
            await _albumButtonController.CollectWatermarks(currentWatermarks, stageToken);
        }
    }
}
