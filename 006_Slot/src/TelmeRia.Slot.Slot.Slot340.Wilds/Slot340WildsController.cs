/*
 * After a spin, plays the wild transformation on first-reel wilds and then reveals each cash
 * icon's win. For each cash icon it lays a scatter widget over the reel cell and blanks the cell.
 * It then counts the footer win up icon by icon and plays any social jackpot or popup step. Last,
 * it writes dynamic cash icon ids and prices back into the reels. The footer first shows the win
 * minus all cash icon values and ends on the full win. _scatterIcons is filled by CreateScatters,
 * read while animating and emptied by DisposeScatters. On cancellation the cash values are applied
 * without animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.DynamicCashIcons;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller.Composite;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot340.Configs;
using TelmeRia.Slot.Slot.Slot340.Footer;
using TelmeRia.Slot.Slot.Slot340.CashIcons;
using TelmeRia.Slot.Slot.Slot340.Jackpots;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot340.Wilds
{
    internal class Slot340WildsController : IDisposable
    {
        /// <summary>
        /// Scatter state chosen when an icon's won value differs from the price it was created
        /// with.
        /// </summary>
        private const string MultiplyState = "multiply";

        /// <summary>
        /// Count-up duration passed to the footer for each cash icon.
        /// </summary>
        private const int FooterAnimationDuration = 500;
        /// <summary>
        /// Timer run alongside scatter creation and alongside each icon step, so each of those
        /// steps lasts at least this long.
        /// </summary>
        private const int AnimationsDelay = 1000;

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so DisposeScatters must clear this before
        /// scatters are created again.
        /// </summary>
        private readonly Dictionary<IconIndex, Slot340WildScatterIcon> _scatterIcons = new Dictionary<IconIndex, Slot340WildScatterIcon>();

        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISpinStopFooter _footer;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly Slot340FooterBalanceController _footerBalanceController;
        private readonly ISlot340ChipsValueProvider _chipsValueProvider;
        private readonly IDynamicCashIconProvider _dynamicCashIconProvider;
        private readonly IJackpotTypeToIdMappingConfig _jackpotTypeToIdMapping;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly DynamicCashIconsController _dynamicCashIconsController;
        private readonly Slot340CashIconsConfig _cashIconsConfig;
        private readonly Slot340JackpotsConfig _jackpotsConfig;
        private readonly Slot340SlotConfig _slotConfig;
        private readonly Slot340JackpotPopupController _jackpotPopupController;
        private readonly ISocialJackpotPanelController _socialJackpotController;
        private readonly IStageHolder _stageHolder;
        private readonly Lazy<ContainerNode> _container;
        private readonly Lazy<SoundPlayerNode> _wildsTransformSound;
        private readonly Lazy<SoundPlayerNode> _scatterWinSound;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ICondition _inFreeSpins;

        public Slot340WildsController(
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            ISlotSceneProvider sceneProvider,
            ISpinStopFooter footer,
            Slot340FooterBalanceController footerBalanceController,
            ISlotUiControlFactory controlFactory,
            ISlot340ChipsValueProvider chipsValueProvider,
            IDynamicCashIconProvider dynamicCashIconProvider,
            IJackpotTypeToIdMappingConfig jackpotTypeToIdMapping,
            DynamicCashIconsController dynamicCashIconsController,
            Slot340JackpotsConfig jackpotsConfig,
            Slot340JackpotPopupController jackpotPopupController,
            Slot340CashIconsConfig cashIconsConfig,
            Slot340SlotConfig slotConfig,
            ISocialJackpotPanelController socialJackpotController,
            IStageHolder stageHolder,
            JackpotIconsProvider jackpotIconsProvider)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _footer = footer;
            _footerBalanceController = footerBalanceController;
            _controlFactory = controlFactory;
            _chipsValueProvider = chipsValueProvider;
            _dynamicCashIconProvider = dynamicCashIconProvider;
            _jackpotTypeToIdMapping = jackpotTypeToIdMapping;
            _dynamicCashIconsController = dynamicCashIconsController;
            _cashIconsConfig = cashIconsConfig;
            _slotConfig = slotConfig;
            _socialJackpotController = socialJackpotController;
            _stageHolder = stageHolder;
            _jackpotIconsProvider = jackpotIconsProvider;
            _jackpotsConfig = jackpotsConfig;
            _jackpotPopupController = jackpotPopupController;

            // Chooses between the free spins amount and the win amount wherever the current win is
            // read.
            _inFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");

            // The scene and sound lookups run on first use, not during construction; the sound
            // players are used with ?. in case none is found.
            _container = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("icons_holder"));
            _wildsTransformSound = new Lazy<SoundPlayerNode>(()
                => sceneProvider.SoundScene.FindById<ControlNode>("icon_15_sound").GetSound());

            _scatterWinSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>("icon_diamond_win").GetSound());
        }

        public async Task PlayWildsAnimationAsync(CancellationToken token)
        {
            // A token that is already cancelled throws here, outside the try, so no footer update
            // or cleanup runs.
            token.ThrowIfCancellationRequested();

            try
            {
                // Restarts dynamic id allocation so SetCashIconValue hands out ids from the
                // beginning for this spin.
                _dynamicCashIconProvider.ResetNextIconId();

                // The footer starts without the cash icon values, and the cash step adds them back
                // one at a time. Example: win 1000 with cash icons of 200 and 300 starts at 500.
                _footerBalanceController.SetAmount(GetWinExceptCashIcons());

                await ShowWildIconsAnimationAsync(token);

                await ShowCashIconsAnimationAsync(token);
            }
            catch (OperationCanceledException)
            {
                // Cancellation during the wilds or cash steps still leaves the reels showing the
                // final cash icon values.
                ReplaceCashIconsForced();
            }
            finally
            {
                // Runs on success, cancellation and failure alike, and replaces any partial
                // count-up with the final total.
                var winValue = _inFreeSpins.IsSatisfied()
                    ? _responseProvider.Current.FreeSpinsAmount
                    : _responseProvider.Current.WinAmount;

                _footerBalanceController.SetAmount((long)winValue);

                DisposeScatters();

                // The top balance is updated only outside free spins.
                if (!_inFreeSpins.IsSatisfied())
                {
                    _footerBalanceController.UpdateTopBalance();
                }
            }
        }

        private void ReplaceCashIconsForced()
        {
            // If the whole stage is cancelled, the reels are left as they are.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Resets again because the animated path may have used up ids before it was cancelled.
            _dynamicCashIconProvider.ResetNextIconId();

            var cashIcons = GetCashIcons().ToList();
            if (cashIcons.Count == 0)
            {
                return;
            }

            foreach (var icon in cashIcons)
            {
                var chipValue = GetWonChipValue(icon);

                SetCashIconValue(icon, chipValue);
            }

            _dynamicCashIconsController.UpdateIcons();

            ToggleIconsVisibility(cashIcons, true);
        }

        private async Task ShowWildIconsAnimationAsync(CancellationToken token)
        {
            // First throws if no reel engine is active.
            var reelEngine = _multiReelEngine.ReelEngines.First(x => x.Active);

            try
            {
                // Skips the wild animation when nothing was won; the finally block still stops the
                // sound and the reel animations.
                if (_responseProvider.Current.WinAmount <= 0)
                {
                    return;
                }

                // Select is lazy, so the animations start only when Task.WhenAll enumerates them,
                // just after the sound starts.
                var reelIconAnimations = GetWildIcons()
                    .Select(icon =>
                    {
                        var reelIcon = reelEngine.GetStopedEntity(icon.Reel, icon.Line);

                        return reelEngine.StartAnimationAsync(reelIcon, "anim", token);
                    });

                _wildsTransformSound.Value?.Play();

                await Task.WhenAll(reelIconAnimations);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // Runs even after a cancellation, so the sound and the reel animations never keep
                // running.
                _wildsTransformSound.Value?.Stop();

                reelEngine.StopAllAnimations();
            }
        }

        private async Task ShowCashIconsAnimationAsync(CancellationToken token)
        {
            // Ordered by reel and then by line, which sets the order in which the icons are
            // credited.
            var cashIcons = GetCashIcons().ToList();
            if (cashIcons.Count == 0)
            {
                return;
            }

            // Recomputed here as the base total onto which each icon's value is added.
            var currentWin = GetWinExceptCashIcons();

            var multiplier = GetWildMultiplier();

            token.ThrowIfCancellationRequested();

            await Task.WhenAll(
                    CreateScatters(cashIcons, token).WithCancellation(token),
                    GameTimer.Wait(AnimationsDelay, null, token))
                .WithCancellation(token);

            // Sets the covered reel cells to drawable id 0 while the scatter widgets stand in for
            // them.
            ToggleIconsVisibility(cashIcons, false);

            foreach (var icon in cashIcons)
            {
                var chipValue = GetWonChipValue(icon);

                // Running total for the footer. Example: base 500, then 200 and 300 give 700 and
                // 1000.
                currentWin += chipValue;

                _scatterWinSound.Value?.Play();

                token.ThrowIfCancellationRequested();

                await Task.WhenAll(
                        AnimateScatterIconAsync(icon, token).WithCancellation(token),
                        _footerBalanceController.SetAmountAsync(currentWin, FooterAnimationDuration, token),
                        GameTimer.Wait(AnimationsDelay, null, token))
                    .WithCancellation(token);

                // Done after the icon's animation; jackpot icons keep their id (see
                // SetCashIconValue).
                SetCashIconValue(icon, chipValue);

                _scatterWinSound.Value?.Stop();


                // Social jackpot icons also play on the social panel. The type is found by reverse
                // lookup of the first mapping entry whose value matches the id, and First throws
                // if none matches.
                if (_jackpotsConfig.SocialJackpotsIds.Contains(icon.DrawableIndex))
                {
                    var jackpotId = _jackpotIconsProvider.GetJackpotId(icon.DrawableIndex);
                    var jackpotType = _jackpotTypeToIdMapping.TypeToIdMapping.First(p => p.Value == jackpotId).Key;
                    // The panel gets the multiplied value, while the footer total above adds the
                    // unmultiplied chipValue.
                    await _socialJackpotController.PlayCurrentWinAsync(jackpotType, chipValue * multiplier, token);
                }

                // Called for every cash icon; whether a popup appears is decided inside the popup
                // controller.
                await _jackpotPopupController.TryShowPopupAsync(icon, multiplier, chipValue, token);
            }

            // Refreshed once after all prices are set, then the reel cells are restored using each
            // icon's current DrawableIndex.
            _dynamicCashIconsController.UpdateIcons();

            ToggleIconsVisibility(cashIcons, true);
        }

        /// <summary>
        /// Compares the price set at creation (the original chip value) with the won value. Equal
        /// values use "anim" and different ones use the multiply state, for example 100 against
        /// 200. The task completes at once, so the step's length comes from the footer count-up and
        /// the timer.
        /// </summary>
        private Task AnimateScatterIconAsync(IconIndex icon, CancellationToken token)
        {
            var scatter = _scatterIcons[icon];
            var originalValue = scatter.Price;
            var chipValue = GetWonChipValue(icon);

            var state = originalValue == chipValue
                ? "anim"
                : MultiplyState;

            scatter.SetMainState(state);
            scatter.SetPrice(chipValue);


            return Task.CompletedTask;
        }

        /// <summary>
        /// Example: WinAmount 1000 with cash icons winning 200 and 300 gives 500.
        /// </summary>
        private long GetWinExceptCashIcons()
        {
            var winValue = _inFreeSpins.IsSatisfied()
                ? _responseProvider.Current.FreeSpinsAmount
                : _responseProvider.Current.WinAmount;

            var cashIconsWinAmount = GetCashIcons().ToList().Sum(GetWonChipValue);

            return (long)winValue - cashIconsWinAmount;
        }

        /// <summary>
        /// The jackpot flag tells the chip provider which kind of value to return.
        /// </summary>
        private long GetOriginalChipValue(int drawableIndex)
        {
            var isJackpotCashIcon = _jackpotsConfig.JackpotCashIconIds.Contains(drawableIndex);
            return _chipsValueProvider.GetChipValue(drawableIndex, isJackpotCashIcon);
        }

        private long GetWonChipValue(IconIndex iconIndex)
        {
            if (IsSocialJp(iconIndex.DrawableIndex))
            {
                var socialJp = _responseProvider.Current.GetSocialJackpotFeature();
                return (long)socialJp.JackpotWin;
            }

            var iconPos = iconIndex.Line * _responseProvider.Current.ViewReels.Count + iconIndex.Reel;

            return _responseProvider.Current.WinLines.FirstOrDefault(l => l.IconsIndexes.Contains(iconPos))?.WinAmount ?? 0;
        }

        /// <summary>
        /// Both the communal jackpot feature in the response and a social id are required;
        /// otherwise the icon is treated as an ordinary cash icon.
        /// </summary>
        private bool IsSocialJp(int drawableIndex)
        {
            return _responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE") &&
                   _jackpotsConfig.SocialJackpotsIds.Contains(drawableIndex);
        }

        /// <summary>
        /// Only wilds on reel 0 count, for both the animation and the multiplier.
        /// </summary>
        private IEnumerable<IconIndex> GetWildIcons()
        {
            var ids = new List<int> { _slotConfig.WildIconId, _slotConfig.WildX2IconId, _slotConfig.WildX3IconId };

            return _responseProvider.Current.ViewReels
                .Find(ids)
                .Where(x => x.Reel == 0);
        }

        /// <summary>
        /// Returns 1, 2 or 3 from the first reel-0 wild found, and 1 when there is none.
        /// </summary>
        private int GetWildMultiplier()
        {
            var map = new Dictionary<int, int>
            {
                { _slotConfig.WildIconId, 1 },
                { _slotConfig.WildX2IconId, 2 },
                { _slotConfig.WildX3IconId, 3 }
            };

            var icons = GetWildIcons().ToList();

            if (icons.Any() == false)
            {
                return 1;
            }

            var wildIconDrawableIndex = icons.First().DrawableIndex;

            return map.TryGetValue(wildIconDrawableIndex, out int multiplier) ? multiplier : 1;
        }

        private IEnumerable<IconIndex> GetCashIcons()
        {
            var viewReels = _responseProvider.Current.ViewReels;

            // Union removes ids that appear in both lists, so no cell is found twice.
            var ids = _cashIconsConfig.CashIconIds.Union(_jackpotsConfig.JackpotCashIconIds).ToList();

            return viewReels
                .Find(ids)
                .OrderBy(x => x.Reel)
                .ThenBy(x => x.Line);
        }

        /// <summary>
        /// Widgets are created one after another. Each is placed over its reel cell, drawn at order
        /// 999, given the original chip value and set to "default". Jackpot icons also get a
        /// sub-state from the mapping, and the indexer throws if the id is not mapped.
        /// </summary>
        private async Task CreateScatters(IEnumerable<IconIndex> iconIndexes, CancellationToken token)
        {
            var reelEngine = _multiReelEngine.ReelEngines.First(x => x.Active);

            foreach (var iconIndex in iconIndexes)
            {
                token.ThrowIfCancellationRequested();

                var scatter = await _controlFactory
                    .CreateAndInitializeAsync<Slot340WildScatterIcon>(token)
                    .WithCancellation(token);

                scatter.TransformModel.Position = reelEngine.GetIconPositionOnReels(iconIndex);
                scatter.DrawOrder = 999;
                scatter.SetPrice(GetOriginalChipValue(iconIndex.DrawableIndex));
                scatter.SetMainState("default");
                if (_jackpotsConfig.JackpotCashIconIds.Contains(iconIndex.DrawableIndex))
                {
                    scatter.SetSubState(_jackpotsConfig.IconToStateMapping[iconIndex.DrawableIndex]);
                }

                _scatterIcons.Add(iconIndex, scatter);
                _container.Value.AddChild(scatter);
            }
        }

        /// <summary>
        /// Jackpot icons keep their drawable id. Other icons get the next dynamic id and its price,
        /// and the IconIndex is changed in place. This is why the same list passed to
        /// ToggleIconsVisibility afterwards shows the new id.
        /// </summary>
        private void SetCashIconValue(IconIndex iconIndex, long chipValue)
        {
            var isJackpotIcon = _jackpotsConfig.JackpotCashIconIds.Contains(iconIndex.DrawableIndex);
            if (isJackpotIcon)
            {
                return;
            }

            var id = _dynamicCashIconProvider.GetNextIconId();

            iconIndex.DrawableIndex = id;
            _dynamicCashIconProvider.SetPrice(id, chipValue);
        }

        /// <summary>
        /// Each widget is removed from the container before it is disposed; clearing the dictionary
        /// lets the next spin add the same keys again.
        /// </summary>
        private void DisposeScatters()
        {
            _scatterIcons
                .Values
                .ForEach(scatter =>
                {
                    _container.Value.RemoveChild(scatter);
                    scatter.Dispose();
                });

            _scatterIcons.Clear();
        }

        /// <summary>
        /// true writes each icon's current DrawableIndex back to its cell; false writes 0.
        /// </summary>
        private void ToggleIconsVisibility(List<IconIndex> iconIndexes, bool isVisible)
        {
            var reelEngine = _multiReelEngine.ReelEngines.First(x => x.Active);

            iconIndexes.ForEach(iconIndex =>
            {
                var drawableIndex = isVisible ? iconIndex.DrawableIndex : 0;

                reelEngine.ForceSetIconId(iconIndex.Reel, iconIndex.Line, drawableIndex);
            });
        }

        /// <summary>
        /// Restores the reel cells still covered by scatters before removing the widgets.
        /// </summary>
        public void Dispose()
        {
            ToggleIconsVisibility(_scatterIcons.Keys.ToList(), true);
            DisposeScatters();
        }
    }
}
