/*
 * Plays the end-of-respin payout sequence for the sticky icons left on the reels and drives the
 * footer win amount along with it. ShowPrizesAsync first sorts the sticky icons into
 * scatter-wheel, jackpot and cash groups, leaving out any icon in a locked row. It then shows the
 * cash win in the footer while the cash icons animate, and after that opens one jackpot popup at a
 * time, adding each jackpot's value to the footer. Last come the scatter wheel and, if it is
 * unlocked, the top wheel with a jackpot anticipation effect. Every step reads the current spin
 * responses and passes the same cancellation token on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky;
using TelmeRia.Slot.Slot.Slot354.Jackpots;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    internal class Slot354EndRespinPrizesAwardController
    {
        /// <summary>
        /// Milliseconds the footer takes to count to a new amount, for both the first set and each
        /// jackpot addition.
        /// </summary>
        private const int WinFooterAnimationDuration = 500;
        /// <summary>
        /// Pause in milliseconds before each jackpot value is added to the footer, so the count
        /// starts after its popup.
        /// </summary>
        private const int FooterAnimDelay = 100;
        private const int LockedZoneMaxId = 8;
        private const string ScattersWinSound = "scatters_win";

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot354MaasSpinModel> _maasResponseProvider;
        private readonly ISlot354StickyIconProvider _stickyIconsProvider;
        private readonly IStickyIconController _stickyIconController;
        private readonly IFooterWinAmountCalculatorController _footerWinAmountCalculatorController;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly Slot354IconsConfig _iconsConfig;
        private readonly JackpotIconsProvider _jackpotIconsProvider;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly Slot354TopWheelController _topWheelController;
        private readonly Slot354ScatterWheelController _scatterWheelController;
        private readonly Slot354JackpotPopupController _jackpotPopupController;
        /// <summary>
        /// The sound and the jackpot panel are looked up lazily, so the scenes are searched on
        /// first use and not during construction.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _winSound;
        private readonly Lazy<ContainerNode> _jackpotsPanel;
        private readonly IFramePulse _framePulse;

        public Slot354EndRespinPrizesAwardController(IResponseProvider<SpinResponse> responseProvider,
            IFooterWinAmountCalculatorController footerWinAmountCalculatorController,
            IStickyIconController stickyIconController,
            ISlot354StickyIconProvider stickyIconsProvider, Slot354IconsConfig iconsConfig,
            JackpotIconsProvider jackpotIconsProvider,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IResponseProvider<Slot354MaasSpinModel> maasResponseProvider,
            Slot354TopWheelController topWheelController,
            Slot354ScatterWheelController scatterWheelController,
            Slot354JackpotPopupController jackpotPopupController,
            ISlotSceneProvider sceneProvider,
            IFramePulse framePulse,
            IFooterWinAmountController winAmountController)
        {
            _responseProvider = responseProvider;
            _footerWinAmountCalculatorController = footerWinAmountCalculatorController;
            _stickyIconController = stickyIconController;
            _stickyIconsProvider = stickyIconsProvider;
            _iconsConfig = iconsConfig;
            _jackpotIconsProvider = jackpotIconsProvider;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _maasResponseProvider = maasResponseProvider;
            _topWheelController = topWheelController;
            _scatterWheelController = scatterWheelController;
            _jackpotPopupController = jackpotPopupController;
            _framePulse = framePulse;
            _winAmountController = winAmountController;
            _winSound = new Lazy<SoundPlayerNode>(() =>
                sceneProvider.SoundScene.FindById<ControlNode>(ScattersWinSound).ExtractSound());
            _jackpotsPanel = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("jackpot"));
        }

        /// <summary>
        /// The order is fixed: footer and cash icons first, then each jackpot popup, then the
        /// scatter wheel, then the top wheel. Each step awaits the one before it, so cancelling the
        /// token stops the sequence at the current step.
        /// </summary>
        public async Task ShowPrizesAsync(CancellationToken token)
        {
            var allIcons = _stickyIconsProvider.GetStickyIcons();
            var jackpotIndexes = new List<IconIndex>();
            var scatterWheelIcons = new List<Slot354StickyIconUiControl>();
            var cashIcons = new List<Slot354StickyIconUiControl>();
            ProcessIcons(allIcons, jackpotIndexes, scatterWheelIcons, cashIcons);

            long win = GetCashIconsWins();
            // Free-spin respins carry over the win already gathered. With WinAmount 500 and a
            // previous AccumulatedWin of 2000, the footer is set to 2500. The Previous check
            // covers the case where no earlier response exists.
            if (_maasResponseProvider.Current.TotalFreeSpinCount > 0 &&
                _maasResponseProvider.Previous != null)
            {
                win += _maasResponseProvider.Previous.AccumulatedWin;
            }

            // SetAmountAsync replaces the footer value instead of adding to it, so this call sets
            // the base that the later jackpot additions build on.
            await Task.WhenAll(
                PlayCashIconsWinAnimAsync(cashIcons, token),
                _winAmountController.SetAmountAsync(win, WinFooterAnimationDuration, token));
            // Jackpots run after the cash step and one at a time, so popups never overlap and
            // footer additions follow each other.
            await ShowJackpotIconsPopupsAsync(jackpotIndexes, token);
            await _scatterWheelController.PlayScatterWheelIconsAnimAsync(scatterWheelIcons, token);
            if (_topWheelController.IsUnlocked())
            {
                await Task.WhenAll(
                    PlayMegaJackpotAnticipationAsync(token),
                    _topWheelController.PlayTopWheelAnimationAsync(token));
            }
        }

        /// <summary>
        /// Fills the three caller-owned lists. An icon is used only if a sticky control exists at
        /// its point and it is not in a locked row. A scatter-wheel icon goes only to
        /// scatterWheelIcons. A jackpot icon goes to both jackpotIndexes and cashIcons, so it plays
        /// the cash win animation as well as its popup.
        /// </summary>
        private void ProcessIcons(IList<IconIndex> icons, List<IconIndex> jackpotIndexes,
            List<Slot354StickyIconUiControl> scatterWheelIcons,
            List<Slot354StickyIconUiControl> cashIcons)
        {
            foreach (var icon in icons)
            {
                int iconId = icon.DrawableIndex;
                bool isJackpot = _iconsConfig.JackpotCashIcons.Contains(iconId);
                bool isScatter = iconId == _iconsConfig.ScatterWheelIconId;
                var point = icon.AsPoint();
                if (_stickyIconController.IsExists(point) && !IsIconUnderLockedZone(icon))
                {
                    if (isScatter)
                    {
                        scatterWheelIcons.Add(_stickyIconController.GetIcon<Slot354StickyIconUiControl>(point));
                        // The continue keeps scatter-wheel icons out of the cash list, so they
                        // animate only through the scatter wheel controller.
                        continue;
                    }
                    var uiControl = _stickyIconController.GetIcon<Slot354StickyIconUiControl>(point);
                    if (isJackpot)
                    {
                        // A jackpot icon's id has to match an entry in the type-to-id mapping, or
                        // First throws. The matching key's name, lower-cased, becomes the
                        // control's JackpotName.
                        var typeToIdMapping = _typeToIdMappingConfig.TypeToIdMapping.First(p =>
                            p.Value == _jackpotIconsProvider.GetJackpotId(iconId));
                        uiControl.JackpotName = typeToIdMapping.Key.ToString().ToLower();
                        jackpotIndexes.Add(icon);
                    }
                    cashIcons.Add(uiControl);
                }
            }
        }

        /// <summary>
        /// The delay and the addition share the token, so cancelling during the pause skips the
        /// addition.
        /// </summary>
        private async Task ShowFooterCoinsUpdateAsync(long amount, CancellationToken token)
        {
            await Task.Delay(FooterAnimDelay, token);
            await _footerWinAmountCalculatorController.AddAmountAsync(amount, WinFooterAnimationDuration, token);
        }

        /// <summary>
        /// Looks up the jackpot id again from the icon's drawable index. The value added to the
        /// footer comes from the popup controller after its popup finishes.
        /// </summary>
        private async Task ShowJackpotIconsPopupsAsync(List<IconIndex> jackpotIcons, CancellationToken token)
        {
            foreach (var jackpotIcon in jackpotIcons)
            {
                var jackpotId = _jackpotIconsProvider.GetJackpotId(jackpotIcon.DrawableIndex);
                await _jackpotPopupController.AddJackpotPopupAsync(jackpotId, token);
                await ShowFooterCoinsUpdateAsync(_jackpotPopupController.GetJackpotValue(jackpotId), token);
            }
        }

        private Task PlayCashIconsWinAnimAsync(List<Slot354StickyIconUiControl> cashIcons, CancellationToken token)
        {
            var tasks = new List<Task>();
            // Sort reorders the caller's list in place. Draw orders are then given in sorted order
            // starting at 2, so three icons get 2, 3 and 4.
            cashIcons.Sort(new Slot354StickyComparer());
            var startOrder = 1;
            foreach (var icon in cashIcons)
            {
                startOrder++;
                icon.DrawOrder = startOrder;
            }

            // All win animations and the scatters-win sound start together, and the returned task
            // completes when the last of them ends.
            cashIcons.ForEach(i => tasks.Add(i.PlayWinAnimAsync(token)));
            tasks.Add(_framePulse.StartActionAsync(Utils.GetPlaySoundAnimation(_winSound.Value), token));
            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// Sends the "anticipation" event to the "social_jp" node inside the jackpot panel, and
        /// runs alongside the top wheel animation.
        /// </summary>
        private Task PlayMegaJackpotAnticipationAsync(CancellationToken token)
        {
            return _jackpotsPanel.Value.FindById<ControlNode>("social_jp")
                .PostStateMachineEventAsync("anticipation", token);
        }

        /// <summary>
        /// Takes the cash win from the current spin response's WinAmount, not by adding up the
        /// individual icons.
        /// </summary>
        private long GetCashIconsWins()
        {
            return _responseProvider.Current.WinAmount;
        }
        
        /// <summary>
        /// True only when locked zones exist, the icon is on reel 5 or higher, and its line matches
        /// a locked zone's row as computed with LockedZoneMaxId. A zone name whose last character
        /// is not a digit is ignored.
        /// </summary>
        private bool IsIconUnderLockedZone(IconIndex icon)
        {
            var lockedZones = _maasResponseProvider.Current.LockedZones;
            if (lockedZones.Locked.IsNullOrEmpty())
            {
                return false;
            }
            
            if (icon.Reel < 5)
            {
                return false;
            }

            foreach (var zone in lockedZones.Locked)
            {
                if (int.TryParse(zone.Zone.Substring(zone.Zone.Length - 1), out int lockerZoneId))
                {
                    lockerZoneId = Math.Abs(lockerZoneId - LockedZoneMaxId);
                    if (icon.Line == lockerZoneId)
                    {
                        return true;
                    }
                }
            }
            
            return false;
        }
    }
}
