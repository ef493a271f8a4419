/*
 * Builds sticky icons over the wild icons that land on one reel, using the spin model the response
 * provider currently holds. For each wild it asks the shared sticky-icon controller to stick an
 * icon in the colour the wild config gives for that wild's drawable index. It starts all sticks
 * together and waits for all of them, then highlights each icon and plays one highlight sound. If
 * an InvalidOperationException is raised, it shows a something-went-wrong popup and ends the call
 * as a cancellation. Reading and clearing icons go straight to the shared controller, which keeps
 * the icons between calls.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot332.Configs;
using TelmeRia.Slot.Slot.Slot332.Providers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot332.StickyIcons;
using TelmeRia.Slot.Slot.Slot332.Wild.RisingWild;
using TelmeRia.Core.ReelNetAPI;
using System;
using Monosyne;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot332.Model;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot332.StickyIcons
{
    public class Slot332StickyIconsProcessController
    {
        private readonly Slot332WildConfig _wildConfig;
        private readonly Slot332RegularConfig _regularConfig;
        private readonly Slot332WildSoundController _soundController;
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IStickyIconController _stickyIconController;
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;

        public Slot332StickyIconsProcessController(
            Slot332WildConfig wildConfig,
            Slot332RegularConfig regularConfig,
            Slot332WildSoundController soundController,
            IMachineOpenPopupManager openPopupManager,
            IStickyIconController stickyIconController,
            IResponseProvider<Slot332MaasSpinModel> responseProvider)
        {
            _wildConfig = wildConfig;
            _regularConfig = regularConfig;
            _soundController = soundController;
            _openPopupManager = openPopupManager;
            _stickyIconController = stickyIconController;
            _responseProvider = responseProvider;
        }

        public async Task<IList<Slot332StickyIcon>> SingleReelProcessAsync(int reelIndex, CancellationToken token)
        {
            try
            {
                // Find receives both the reel index and the configured wild icon ids. The result
                // depends on the response provider already holding the spin being shown on screen.
                var trisingWilds = _responseProvider.Current.ViewReels[reelIndex].Find(reelIndex, _regularConfig.WildIcons);
                var tasks = new List<Task<Slot332StickyIcon>>();

                foreach (var trisingWild in trisingWilds)
                {
                    // Each wild found needs an entry in WildColorById, keyed by its drawable index
                    // as text. The tasks are only collected here, so every stick animation is in
                    // flight at the same time.
                    tasks.Add(_stickyIconController.StickAsync<Slot332StickyIcon>(_wildConfig.WildColorById[trisingWild.DrawableIndex.ToString()], trisingWild.AsPoint(), token));
                }
                // WhenAll keeps the order of the tasks, so icons line up with the wilds found.
                // With no wilds the array is empty and nothing is highlighted.
                var icons = await Task.WhenAll(tasks);

                foreach (var icon in icons)
                {
                    icon.Highlight();
                }
                // Plays once per call, even when the reel held no wild.
                _soundController.PlayHighlight();

                return icons;
            }
            catch (InvalidOperationException)
            {
                // The popup is awaited before throwing, so the player sees it before the spin is
                // abandoned. The throw then turns the failure into a cancellation for the caller.
                await _openPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.Machine_Spin);
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Returns whatever icons the shared controller holds of this type, including icons stuck
        /// by earlier calls.
        /// </summary>
        public IList<Slot332StickyIcon> GetIcons() => _stickyIconController.GetIcons<Slot332StickyIcon>();

        /// <summary>
        /// Clears the shared controller's icons. GetIcons reads the same store.
        /// </summary>
        public void RemoveStickyIcons() => _stickyIconController.RemoveIcons();
    }
}
