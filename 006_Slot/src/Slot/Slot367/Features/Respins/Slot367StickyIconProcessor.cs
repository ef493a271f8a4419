/*
 * Places sticky scatter icons on the reel grid during respins and drives their landing, reveal and
 * prize animations for a left and a right prize side. Icon positions come from the sticky icon
 * provider, and positions that are not stuck yet are stuck through the sticky icon controller.
 * Respin mode is read from the spin response, or from the start-game response during recovery, and
 * decides which side's coin values are set and shown. Coin values come from the chips value
 * provider and are scaled by the bet from a jackpot threshold up. Boost animations run through the
 * boost flow controller after values are shown.
 */
using Monosyne;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Sticky;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot367.Providers.Respins;

namespace TelmeRia.Slot.Slot.Slot367.Features.Respins
{
    /// <summary>
    /// Holds no icon state of its own apart from the list of positions added by the last
    /// AddStickyIconsAsync call; the sticky icon controller owns the icons themselves.
    /// </summary>
    public class Slot367StickyIconProcessor : ISlot367StickyIconProcessor, IDisposable
    {
        private const string RevealSoundId = "scatter_rotates";
        private const string ScatterLandingId = "scatter_rs_landing";
        /// <summary>
        /// Stagger step passed to GameTimer.Wait for each icon's position in its list, so the icon
        /// at index 2 waits 2 * 400 = 800 before animating.
        /// </summary>
        private const int ShowIconDelay = 400;
        /// <summary>
        /// Factor for coin values below the Jackpot5 mapping entry, which leaves them unscaled.
        /// </summary>
        private const int Multiplier = 1;
        /// <summary>
        /// One wait before any prize values appear, applied only when the icon list is not empty.
        /// </summary>
        private const int ShowPrizeDelay = 500;

        private readonly IStickyIconController _stickyIconController;
        private readonly ISlot367StickyIconProvider _stickyIconsProvider;
        private readonly ISlot367ChipsValueProvider _chipsValueProvider;
        private readonly Slot367IconsConfig _iconsConfig;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot367MaasStartGameModel> _startGameResponseProvider;
        private readonly IFramePulse _framePulse;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly Slot367ParamsConfig _paramsConfig;
        private readonly IBetManagerProvider _betManagerProvider;

        /// <summary>
        /// The sound scene is searched on first use, not at construction; callers use ?. because
        /// the extracted sound may be null.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _revealSound;
        private readonly Lazy<SoundPlayerNode> _landingSound;

        private readonly ISlot367BoostIconsProvider _boostIconsProvider;
        private readonly ISlot367StickyIconBoostFlowController _boostFlowController;

        /// <summary>
        /// Replaced on every AddStickyIconsAsync call, so it holds only that call's newly stuck
        /// positions; GetNewStickyIcons compares it with the provider's new-icon list.
        /// </summary>
        private List<IconIndex> _newStickyIconsCache = new List<IconIndex>();
        /// <summary>
        /// Static display action for each respin mode during recovery; a mode missing from this map
        /// gets no static prize display.
        /// </summary>
        private readonly Dictionary<Slot367RespinMode, Action<Slot367StickyIconUiControl, Monosyne.Point>> _recoveryStaticTasks;

        public Slot367StickyIconProcessor(
            IResponseProvider<Slot367MaasSpinModel> responseProvider,
            ISlot367ChipsValueProvider chipsValueProvider,
            Slot367IconsConfig iconsConfig,
            ISlot367StickyIconProvider stickyIconsProvider,
            IStickyIconController stickyIconController,
            IFramePulse framePulse,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider,
            Slot367ParamsConfig paramsConfig,
            IBetManagerProvider betManagerProvider,
            ISlotSceneProvider sceneProvider,
            ISlot367StickyIconBoostFlowController boostFlowController,
            ISlot367BoostIconsProvider boostIconsProvider)
        {
            this._responseProvider = responseProvider;
            _chipsValueProvider = chipsValueProvider;
            _iconsConfig = iconsConfig;
            _stickyIconsProvider = stickyIconsProvider;
            _stickyIconController = stickyIconController;
            this._framePulse = framePulse;
            this._typeToIdMappingConfig = typeToIdMappingConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _paramsConfig = paramsConfig;
            _betManagerProvider = betManagerProvider;
            _boostFlowController = boostFlowController;
            _boostIconsProvider = boostIconsProvider;

            _revealSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(RevealSoundId).ExtractSound());
            _landingSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(ScatterLandingId).ExtractSound());

            _recoveryStaticTasks = new Dictionary<Slot367RespinMode, Action<Slot367StickyIconUiControl, Monosyne.Point>>
            {
                { Slot367RespinMode.BothLions , ShowBothStatic },
                { Slot367RespinMode.LeftLion ,  ShowLeftStatic },
                { Slot367RespinMode.RightLion, ShowRightStatic }
            };
        }

        /// <summary>
        /// Sticks every provider icon not yet on the grid and returns a task that completes when
        /// all stick animations finish. The cache is filled as each stick task starts, so it is
        /// complete before the returned task is awaited.
        /// </summary>
        public Task AddStickyIconsAsync(bool isRespinTrigger, CancellationToken token)
        {
            var stickyIconsInfo = _stickyIconsProvider.GetStickyIcons();
            var tasks = new List<Task>();
            _newStickyIconsCache = new List<IconIndex>();

            foreach (var stickyIconInfo in stickyIconsInfo)
            {
                // Icons stuck on earlier spins are skipped so they keep their shown state and are
                // not created twice.
                if (_stickyIconController.IsExists(stickyIconInfo.AsPoint()))
                {
                    continue;
                }

                tasks.Add(ProcessIconInfoAsync(stickyIconInfo, isRespinTrigger, token));

                _newStickyIconsCache.Add(stickyIconInfo);
            }

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Sticks new icons, then runs landing, value display and boosts in that order. Only icons
        /// stuck by this call are animated, and the order matters: values must be set before the
        /// boost flow runs on them.
        /// </summary>
        public async Task ProcessStickyIconsAsync(bool isRespinTrigger, bool isRecovery, CancellationToken token)
        {
            var stickyIconsInfo = _stickyIconsProvider.GetStickyIcons();
            var tasks = new List<Task>();
            var newLandedIcons = new List<IconIndex>();

            foreach (var stickyIconInfo in stickyIconsInfo)
            {
                if (_stickyIconController.IsExists(stickyIconInfo.AsPoint()))
                {
                    continue;
                }

                tasks.Add(ProcessIconInfoAsync(stickyIconInfo, isRespinTrigger, token));
                newLandedIcons.Add(stickyIconInfo);
            }

            await Task.WhenAll(tasks);

            // Landing plays only on ordinary respins; the trigger spin reveals icons instead, and
            // recovery restores them without animation.
            if (!isRespinTrigger && !isRecovery)
            {
                await PlayLandingAsync(newLandedIcons, token);
            }

            // Recovery has no spin response for this round, so the mode is taken from the
            // start-game response.
            var respinMode = isRecovery
                ? _startGameResponseProvider.Current.RespinMode
                : _responseProvider.Current.RespinMode;

            if (isRecovery)
            {
                // Recovery sets values and static prize states at once, with no delays, landing or
                // boost animation.
                ShowStickyStatic(newLandedIcons, respinMode, token);
            }
            else
            {
                await ShowIconsValueAsync(newLandedIcons, isRecovery, isRespinTrigger, token);
                // The first boost goes to the right side only in RightLion mode; LeftLion and
                // BothLions boost the left side first.
                await _boostFlowController.BoostIconsAsync(respinMode == Slot367RespinMode.RightLion ? Slot367ScatPrizeSide.RightPrize : Slot367ScatPrizeSide.LeftPrize, token);

                // In BothLions mode the right values are then shown as a transition after the left
                // ones, and the right side is boosted last.
                if (respinMode == Slot367RespinMode.BothLions)
                {
                    await ShowStickyForSide(newLandedIcons, Slot367ScatPrizeSide.RightPrize, false, token);
                    await _boostFlowController.BoostIconsAsync(Slot367ScatPrizeSide.RightPrize, token);
                }
            }
        }

        /// <summary>
        /// Unlike ProcessStickyIconsAsync, this reveals every provider icon already on the grid,
        /// not only newly stuck ones.
        /// </summary>
        public async Task RevealStickyIconsAsync(bool isRecovery, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            var icons = _stickyIconsProvider.GetStickyIcons();
            var tasks = new List<Task>();

            foreach (var icon in icons)
            {
                var iconPosition = icon.AsPoint();

                if (_stickyIconController.IsExists(iconPosition))
                {
                    var stickyIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(iconPosition);
                    tasks.Add(stickyIcon.PlayRevealAsync(token));
                }
            }

            if (!tasks.IsNullOrEmpty())
            {
                // One reveal sound plays for the whole group, and only when at least one icon was
                // found.
                _revealSound.Value?.PlaySound();
            }

            await Task.WhenAll(tasks);

            // isRespinTrigger is passed as false so the reveal played above is not repeated before
            // the prizes show.
            await ShowIconsValueAsync(icons, isRecovery, false, token);
        }

        /// <summary>
        /// The "after" variants use the provider's full icon list and the transition animation from
        /// one side to the other.
        /// </summary>
        public Task ShowStickyForRightAfterLeftAsync(CancellationToken token)
        {
            return ShowStickyForSide(_stickyIconsProvider.GetStickyIcons(), Slot367ScatPrizeSide.RightPrize, false, token);
        }

        public Task ShowStickyForLeftAfterRightAsync(CancellationToken token)
        {
            return ShowStickyForSide(_stickyIconsProvider.GetStickyIcons(), Slot367ScatPrizeSide.LeftPrize, false, token);
        }

        /// <summary>
        /// These variants use only newly stuck icons and the first-show prize animation.
        /// </summary>
        public Task ShowStickyForLeftAsync(CancellationToken token)
        {
            return ShowStickyForSide(GetNewStickyIcons(), Slot367ScatPrizeSide.LeftPrize, true, token);
        }

        public Task ShowStickyForRightAsync(CancellationToken token)
        {
            return ShowStickyForSide(GetNewStickyIcons(), Slot367ScatPrizeSide.RightPrize, true, token);
        }

        /// <summary>
        /// Sticks the icon by its drawable index as a string at its grid position. Outside the
        /// trigger spin the icon is put into its static empty state right after sticking, so no
        /// prize shows before values are set.
        /// </summary>
        public async Task ProcessIconInfoAsync(IconIndex icon, bool isRespinTrigger, CancellationToken token)
        {
            var iconIndex = icon.DrawableIndex;
            var iconPosition = icon.AsPoint();
            var stickyIcon = await _stickyIconController.StickAsync<Slot367StickyIconUiControl>(iconIndex.ToString(), iconPosition, token);
            if (!isRespinTrigger)
            {
                stickyIcon.SetStaticEmpty();
            }
        }

        public void RemoveIcons()
        {
            _stickyIconController.RemoveIcons();
        }

        /// <summary>
        /// Disposal clears every sticky icon from the controller.
        /// </summary>
        public void Dispose()
        {
            RemoveIcons();
        }

        /// <summary>
        /// Sets the given side's coin value on every listed icon that exists and shows it with a
        /// staggered delay; isFirst selects the first-show animation over the transition from the
        /// other side.
        /// </summary>
        private Task ShowStickyForSide(IList<IconIndex> icons, Slot367ScatPrizeSide side, bool isFirst, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            var tasks = new List<Task>();

            for (var i = 0; i < icons.Count; i++)
            {
                var iconPosition = icons[i].AsPoint();

                if (_stickyIconController.IsExists(iconPosition))
                {
                    var stickyIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(iconPosition);
                    var hasBoost = _boostIconsProvider.HasBoost(iconPosition, side);
                    stickyIcon.SetCoinValue(side, GetChipValueBySide(iconPosition, side), _typeToIdMappingConfig.TypeToIdMapping, hasBoost);
                    // The delay uses the index in the input list, so skipped positions leave gaps:
                    // icons at indexes 0 and 2 wait 0 and 800.
                    tasks.Add(ShowIconForSideWithDelayAsync(stickyIcon, side, i * ShowIconDelay, isFirst, token));
                }
            }

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Returns the longer of the cached additions and the provider's new-icon list; on a tie
        /// the provider's list wins. With 3 cached and 2 from the provider, the cache is returned.
        /// </summary>
        private IList<IconIndex> GetNewStickyIcons()
        {
            var iconsInfo = _stickyIconsProvider.GetNewStickyIconsIndexes();

            return _newStickyIconsCache.Count > iconsInfo.Count
                ? _newStickyIconsCache
                : iconsInfo;
        }

        private async Task ShowIconForSideWithDelayAsync(
            Slot367StickyIconUiControl stickyIcon,
            Slot367ScatPrizeSide side, int delay, bool isFirst, CancellationToken token)
        {
            await GameTimer.Wait(delay, _framePulse, token);

            // isFirst false means the other side is already showing, so the matching transition
            // animation is chosen by side.
            if (isFirst)
            {
                await stickyIcon.ShowPrizeAsync(side, token);
            }
            else
            {
                if (side == Slot367ScatPrizeSide.RightPrize)
                {
                    await stickyIcon.ShowRightPrizeAfterLeft(token);
                }
                else
                {
                    await stickyIcon.ShowLeftPrizeAfterRight(token);
                }
            }
        }

        /// <summary>
        /// Plays the landing animation on each listed icon that exists, with one landing sound for
        /// the group; returns a completed task if cancellation was requested.
        /// </summary>
        private Task PlayLandingAsync(IList<IconIndex> iconIndexes, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            var tasks = new List<Task>();

            for (var i = 0; i < iconIndexes.Count; i++)
            {
                var iconPosition = iconIndexes[i].AsPoint();
                if (_stickyIconController.IsExists(iconPosition))
                {
                    var stickyIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(iconPosition);
                    tasks.Add(stickyIcon.PlayLandingAsync(token));
                }
            }

            if (!tasks.IsNullOrEmpty())
            {
                _landingSound.Value?.PlaySound();
            }

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Shows one side's value per icon: left for LeftLion and BothLions, right for RightLion.
        /// In BothLions mode the right side is shown later through ShowStickyForSide.
        /// </summary>
        private async Task ShowIconsValueAsync(IList<IconIndex> icons, bool isRecovery, bool isRespinTrigger, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            var showAsyncIconsTasks = new List<Task>();
            var respinMode = isRecovery
                ? _startGameResponseProvider.Current.RespinMode
                : _responseProvider.Current.RespinMode;

            if (!icons.IsNullOrEmpty())
            {
                // A single wait before the loop; the per-icon stagger is added in
                // ShowIconWithDelayAync.
                await GameTimer.Wait(ShowPrizeDelay, _framePulse, token);
            }

            for (var i = 0; i < icons.Count; i++)
            {
                var iconPosition = icons[i].AsPoint();

                if (_stickyIconController.IsExists(iconPosition))
                {
                    var stickyIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(iconPosition);

                    if (respinMode == Slot367RespinMode.LeftLion || respinMode == Slot367RespinMode.BothLions)
                    {
                        var hasBoost = _boostIconsProvider.HasBoost(iconPosition, Slot367ScatPrizeSide.LeftPrize);
                        stickyIcon.SetCoinValue(Slot367ScatPrizeSide.LeftPrize, GetChipValueBySide(iconPosition, Slot367ScatPrizeSide.LeftPrize), _typeToIdMappingConfig.TypeToIdMapping, hasBoost);
                        showAsyncIconsTasks.Add(ShowIconWithDelayAync(stickyIcon, Slot367ScatPrizeSide.LeftPrize, isRecovery, isRespinTrigger, token, i * ShowIconDelay));
                    }
                    else if (respinMode == Slot367RespinMode.RightLion)
                    {
                        var hasBoost = _boostIconsProvider.HasBoost(iconPosition, Slot367ScatPrizeSide.RightPrize);
                        stickyIcon.SetCoinValue(Slot367ScatPrizeSide.RightPrize, GetChipValueBySide(iconPosition, Slot367ScatPrizeSide.RightPrize), _typeToIdMappingConfig.TypeToIdMapping, hasBoost);
                        showAsyncIconsTasks.Add(ShowIconWithDelayAync(stickyIcon, Slot367ScatPrizeSide.RightPrize, isRecovery, isRespinTrigger, token, i * ShowIconDelay));
                    }
                }
            }

            await Task.WhenAll(showAsyncIconsTasks);
        }

        /// <summary>
        /// Looks up the icon's prize for the side, defaulting to 0 when no chip value or side entry
        /// exists, then scales it. Values below the Jackpot5 mapping entry are multiplied by 1;
        /// others by FeatureValue / LinesCount. With FeatureValue 100 and LinesCount 20 the factor
        /// is 5, so a base of 2000 at or above the threshold returns 10000.
        /// </summary>
        private long GetChipValueBySide(Monosyne.Point iconPosition, Slot367ScatPrizeSide side)
        {
            long baseChipValue = 0;

            // ?. leaves baseChipValue at 0 when the provider returns null, and TryGetValue sets it
            // to 0 when the side is missing.
            _chipsValueProvider.GetChipValue(iconPosition, true, false)
                ?.PrizesByScatSide.TryGetValue(side, out baseChipValue);

            long betMultiplier = baseChipValue < _typeToIdMappingConfig.TypeToIdMapping[NamedJackpot.Jackpot5]
                ? Multiplier
                : _betManagerProvider.BetManager.FeatureValue / _paramsConfig.LinesCount;

            return baseChipValue * betMultiplier;
        }

        private async Task ShowIconWithDelayAync(
            Slot367StickyIconUiControl stickyIcon,
            Slot367ScatPrizeSide side,
            bool isRecovery,
            bool isRespinTrigger,
            CancellationToken token,
            int delay)
        {
            // Recovery skips the stagger so restored values appear at once.
            if (!isRecovery)
            {
                await GameTimer.Wait(delay, _framePulse, token);
            }

            // On the trigger spin the icon plays its reveal before its prize, since it was not set
            // to the static empty state when stuck.
            if (isRespinTrigger)
            {
                await stickyIcon.PlayRevealAsync(token);
            }

            await stickyIcon.ShowPrizeAsync(side, token);
        }

        /// <summary>
        /// Calls GetIcon without an IsExists check, so each listed position must already hold a
        /// stuck icon.
        /// </summary>
        private void ShowStickyStatic(List<IconIndex> icons, Slot367RespinMode respinMode, CancellationToken token)
        {
            foreach (var icon in icons)
            {
                var iconPosition = icon.AsPoint();
                var stickyIcon = _stickyIconController.GetIcon<Slot367StickyIconUiControl>(iconPosition);

                if (_recoveryStaticTasks.ContainsKey(respinMode))
                {
                    _recoveryStaticTasks[respinMode].Invoke(stickyIcon, iconPosition);
                }
            }
        }

        /// <summary>
        /// Static display sets the boost flag to false for both sides, so recovery shows no boost
        /// state.
        /// </summary>
        private void ShowBothStatic(Slot367StickyIconUiControl stickyIcon, Monosyne.Point iconPosition)
        {
            stickyIcon.SetCoinValue(Slot367ScatPrizeSide.LeftPrize,
                GetChipValueBySide(iconPosition, Slot367ScatPrizeSide.LeftPrize), _typeToIdMappingConfig.TypeToIdMapping, false);
            stickyIcon.SetCoinValue(Slot367ScatPrizeSide.RightPrize,
                GetChipValueBySide(iconPosition, Slot367ScatPrizeSide.RightPrize), _typeToIdMappingConfig.TypeToIdMapping, false);
            stickyIcon.ShowPrizeBoth();
        }

        /// <summary>
        /// Sets only the left value; the right side keeps whatever value the icon already had.
        /// </summary>
        private void ShowLeftStatic(Slot367StickyIconUiControl stickyIcon, Monosyne.Point iconPosition)
        {
            stickyIcon.SetCoinValue(Slot367ScatPrizeSide.LeftPrize,
                GetChipValueBySide(iconPosition, Slot367ScatPrizeSide.LeftPrize), _typeToIdMappingConfig.TypeToIdMapping, false);
            stickyIcon.ShowPrizeLeft();
        }

        /// <summary>
        /// Sets only the right value; the left side keeps whatever value the icon already had.
        /// </summary>
        private void ShowRightStatic(Slot367StickyIconUiControl stickyIcon, Monosyne.Point iconPosition)
        {
            stickyIcon.SetCoinValue(Slot367ScatPrizeSide.RightPrize,
                GetChipValueBySide(iconPosition, Slot367ScatPrizeSide.RightPrize), _typeToIdMappingConfig.TypeToIdMapping, false);
            stickyIcon.ShowPrizeRight();
        }
    }
}
