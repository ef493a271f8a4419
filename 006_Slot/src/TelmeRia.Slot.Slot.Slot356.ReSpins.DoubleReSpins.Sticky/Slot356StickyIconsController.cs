/*
 * Drives the sticky icons of the double re-spins. After each spin it checks that every icon
 * already stuck is still on the reels, then sticks and prices the new ones with a landing sound.
 * It also replays win animations and multiplied values for one slot side. Positions come from the
 * sticky icon controller's ExistingPositions, which the side filters split by column. A mismatch
 * or an unexpected failure opens the something-went-wrong popup and then throws
 * OperationCanceledException.
 */
using TelmeRia.Core.ReelNetAPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons.Ui;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky
{
    public class Slot356StickyIconsController
    {
        private readonly Slot356StickyIconsPriceProvider _stickyIconsPriceProvider;
        private readonly IDictionary<string, IList<int>> _stickyIconsByTag;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot356StickyIconDataProvider _stickyIconDataProvider;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        private const string LandingSoundName = "icon_special_moon";
        private const string WinSoundName = "icon_special_moon_win";

        /// <summary>
        /// The sounds are looked up in the sound scene on first use, not in the constructor, so the
        /// scene must be ready by the first landing or win.
        /// </summary>
        private Lazy<SoundPlayerNode> _landingSound;
        private readonly Lazy<SoundPlayerNode> _winSound;

        public Slot356StickyIconsController(Slot356StickyIconsPriceProvider stickyIconsPriceProvider,
                                            ISlotSceneProvider sceneProvider,
                                            IDictionary<string, IList<int>> stickyIconsByTag,
                                            IStartGameResponseProvider startGameResponseProvider,
                                            GameFeatureManager featureManager,
                                            IStickyIconController stickyIconController,
                                            Slot356StickyIconDataProvider stickyIconDataProvider,
                                            IMachineOpenPopupManager machineOpenPopupManager)
        {
            _stickyIconsPriceProvider = stickyIconsPriceProvider;
            _stickyIconsByTag = stickyIconsByTag;
            _startGameResponseProvider = startGameResponseProvider;
            _featureManager = featureManager;
            _stickyIconController = stickyIconController;
            _stickyIconDataProvider = stickyIconDataProvider;
            _machineOpenPopupManager = machineOpenPopupManager;

            _landingSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>(LandingSoundName).GetSound());
            _winSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>(WinSoundName).GetSound());
            
        }

        public async Task StickAndSetUpIconsAsync(CancellationToken token)
        {
            // This runs before the try so that its popup-and-cancel leaves directly. Inside the
            // try it would reach the general catch and open the popup a second time.
            await VerifyAsync(_stickyIconDataProvider.GetAllIconIndexes(), token);
            try
            {
                IList<IconIndex> newIconIndexes = _stickyIconDataProvider.GetNewIconIndexes(_stickyIconController.ExistingPositions);
                // Nothing new landed, so no sound plays and nothing is stuck.
                if (newIconIndexes.IsNullOrEmpty())
                {
                    return;
                }

                var tasks = new List<Task>();
                foreach (IconIndex newIconIndex in newIconIndexes)
                {
                    token.ThrowIfCancellationRequested();
                    // All icons start together; the loop only gathers their tasks so the landing
                    // sound plays once for the whole batch.
                    tasks.Add(StickAndSetupSingleIconAsync(newIconIndex, token).WithCancellation(token));
                }

                Utils.PlaySound(_landingSound.Value);
                await Task.WhenAll(tasks);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                throw;
            }
            catch (Exception)
            {
                await ShowSomethingWentWrongPopup(token);
            }
        }

        public Task PlayWinAnimationAsync(string tag, CancellationToken token)
        {
            // Select is lazy, so the icons are fetched when WhenAll enumerates the sequence below,
            // after the win sound has started.
            IEnumerable<Slot317StickyIconUiControl> icons = GetIconsPositionBySlotSide(tag).Select(p => _stickyIconController.GetIcon<Slot317StickyIconUiControl>(p));

            Utils.PlaySound(_winSound.Value);

            return Task.WhenAll(icons.Select(i => i.ShowWinAnimationAsync(token))).WithCancellation(token);
        }


        public  Task ApplyMultiplierAsync(string tag, int multiplier, CancellationToken token)
        {
            var result = new List<Task>();

            // The value is price times FeatureValue times multiplier; for example, price 5,
            // feature value 2 and multiplier 3 give 30. The delay is the icon's row Y times 200,
            // so row 0 gets 0 and row 2 gets 400. The X-then-Y order only sets the order of the
            // task list, since every task starts at once.
            foreach (Point position in GetIconsPositionBySlotSide(tag).OrderBy(p=>p.X).ThenBy(p=>p.Y))
            {
                Slot317StickyIconUiControl slot317StickyIconUiControl = _stickyIconController.GetIcon<Slot317StickyIconUiControl>(position);
                double newValue = GetIconPrice(slot317StickyIconUiControl.IconIndex.DrawableIndex)* _featureManager.FeatureValue;
                result.Add(slot317StickyIconUiControl.SetValueWithDelayAsync(newValue*multiplier, slot317StickyIconUiControl.CurrentPosition.Y*200, token).WithCancellation(token));
            }

            return Task.WhenAll(result);
        }

        /// <summary>
        /// Computes the same value as the tag overload, but for the given positions and with a
        /// fixed delay of 200 for every icon.
        /// </summary>
        public Task ApplyMultiplierAsync(int multiplier, List<Point> positions,CancellationToken token)
        {
            var result = new List<Task>();
            foreach (Point position in positions)
            {
                Slot317StickyIconUiControl slot317StickyIconUiControl = _stickyIconController.GetIcon<Slot317StickyIconUiControl>(position);
                double newValue = GetIconPrice(slot317StickyIconUiControl.IconIndex.DrawableIndex) * _featureManager.FeatureValue * multiplier;
                result.Add(slot317StickyIconUiControl.SetValueWithDelayAsync(newValue, 200, token).WithCancellation(token));
            }
            
            return Task.WhenAll(result);
        }

        /// <summary>
        /// Passes the state name to the icon at each given position and completes when all of them
        /// have finished.
        /// </summary>
        public Task SetMultiplierStateAsync(string stateName, IList<Point> positions, CancellationToken token)
        {
            var result = new List<Task>();
            foreach (Point position in positions)
            {
                Slot317StickyIconUiControl slot317StickyIconUiControl = _stickyIconController.GetIcon<Slot317StickyIconUiControl>(position);
                result.Add(slot317StickyIconUiControl.MultiplierAsync(stateName, token).WithCancellation(token));
            }

            return Task.WhenAll(result);
        }

        /// <summary>
        /// Sticks the icon under the tag whose icon list holds its drawable index, then sets its
        /// price from the price provider. It stores the index, which the multiplier methods later
        /// read for the paytable price, and starts the landing animation.
        /// </summary>
        private async Task StickAndSetupSingleIconAsync(IconIndex index, CancellationToken token)
        {
            KeyValuePair<string, IList<int>>? info;

            if (TryGetStickyInfo(index.DrawableIndex, out info))
            {
                var stickyIcon = await _stickyIconController.StickAsync<Slot317StickyIconUiControl>(info.Value.Key, index.AsPoint(), token).WithCancellation(token);
                stickyIcon.SetValue(_stickyIconsPriceProvider.GetIconPrice(index.DrawableIndex));
                stickyIcon.IconIndex = index;
                stickyIcon.ShowLandingAnimation();
            }
        }

        private async Task VerifyAsync(IList<IconIndex> iconIndexes, CancellationToken token)
        {
            // If any previously stuck position is not among the current response's sticky icons,
            // the stuck icons no longer match the response and the popup is shown.
            if (!_stickyIconController.ExistingPositions.Except(iconIndexes.Select(i => i.AsPoint())).IsNullOrEmpty())
            {
                await ShowSomethingWentWrongPopup(token);
            }
        }

        private async Task ShowSomethingWentWrongPopup(CancellationToken token)
        {
            await _machineOpenPopupManager
                .OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing, token);
            // Thrown without a token after the popup closes, so it ends the whole sticky flow even
            // when nothing was cancelled.
            throw new OperationCanceledException();
        }

        public IList<Point> GetIconsPositionBySlotSide(string tag)
        {
            // Any tag other than "left" selects the right side.
            return tag == "left" ? GetLeftIconsPositions() : GetRightSlotPositions();
        }

        private IList<Point> GetLeftIconsPositions()
        {
            // Columns below 4 form the left side and columns above 4 form the right, so a position
            // with X equal to 4 is in neither list.
            return _stickyIconController.ExistingPositions.Where(p => p.X < 4).ToList();
        }

        private IList<Point> GetRightSlotPositions()
        {
            return _stickyIconController.ExistingPositions.Where(p => p.X > 4).ToList();
        }

        private bool TryGetStickyInfo(int iconid, out KeyValuePair<string, IList<int>>? info)
        {
            // Takes the first tag, in dictionary enumeration order, whose icon list contains the
            // id.
            info = _stickyIconsByTag.FirstOrDefault(x => x.Value.Contains(iconid));
            return info.HasValue;
        }
        
        private double GetIconPrice(int iconId)
        {
            PayTableItem item;
            // Returns the first prize of the icon's paytable entry, or 0 when the paytable has no
            // entry for the id; an entry with no prizes also gives 0.
            return _startGameResponseProvider.Response.Paytable.TryGetValue(iconId, out item)
                ? item.Prizes.FirstOrDefault()
                : 0;
        }

        public void RemoveAll()
        {
            _stickyIconController.RemoveIcons();
        }
    }
}
