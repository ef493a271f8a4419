/*
 * Runs the frame step when the reels stop. It marks the footer busy, then starts three animations
 * at the same time and finishes when all of them are done: scatter win icons, frame updates built
 * from the dynamic icons, and instant-win frames. All the data comes from the current spin
 * response. The previous response is used only to decide whether frame ids are reset.
 */
#nullable enable
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot308.Animations;
using TelmeRia.Slot.Slot.Slot308.Frames;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308FramesWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        private readonly Slot308FramesController _controller;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308IconsAnimationController _iconsAnimation;

        public Slot308FramesWorker(
            Slot308FramesController controller,
            IResponseProvider<SpinResponse> response,
            Slot308IconsAnimationController iconsAnimation,
            ISpinStopFooter footer)
        {
            _iconsAnimation = iconsAnimation;
            _controller = controller;
            _response = response;
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();

            // Collects every icon index from the scatter win lines and removes duplicates, so an
            // icon that sits on two scatter lines animates only once.
            var winIcons = _response.Current.WinLines.Where(x => x.IsScatter)
                .SelectMany(x => x.IconsIndexes).Distinct().ToList();
            var winTask = _iconsAnimation.AnimateWinIconsAsync(winIcons, true, token);
            var dynamicIcons = _response.Current.GetDynamicIcons();
            // When a free-spin mode id of 0 or above is present and the previous response had no
            // free spins, every dynamic icon id is set to 0 before the update. The free-spins end
            // worker treats id 0 as a stone frame.
            if (_response.Current.freeSpinModeId >= 0 && _response.Previous.FreeSpins.Count == 0)
            {
                dynamicIcons.ForEach(x => x.id = 0);
            }

            var framesTask = _controller.UpdateFramesAsync(dynamicIcons, token);

            var instantWinFeature = _response.Current.GetSpecialIconWinFeature();
            var instantWinFeatureTask = _controller.ShowInstantWinFramesAsync(instantWinFeature, token);

            // The three tasks run concurrently, and the returned task faults or cancels if any of
            // them does.
            return Task.WhenAll(winTask, framesTask, instantWinFeatureTask);
        }
    }
}
