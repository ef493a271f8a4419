/*
 * Owns the sticky icons shown during re-spins, keyed by grid position in one dictionary and
 * parented to the scene's wild_holder container. Icons come from the re-spin trigger icons, from
 * cash icons restored from the start-game response, and from single additions with or without a
 * win animation. Each addition goes through AddIconInternalAsync: it creates the icon through the
 * factory, stores and positions it, sets a cash price, and reports the id to the jackpot queue.
 * RemoveIcons and Dispose detach and dispose every stored icon.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot348.CashIcons;
using TelmeRia.Slot.Slot.Slot348.Jackpots.Config;
using TelmeRia.Slot.Slot.Slot348.Progress;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons
{
    internal class Slot348ReSpinStickyIconsController : ISlot348ReSpinStickyController, IDisposable
    {
        private readonly Slot339StickyIconPositionProvider                              _iconPositionProvider;
        private readonly IStartGameResponseProvider                                     _startGameResponseProvider;
        private readonly IProgressionWinDataProvider                                    _progressionDataProvider;
        private readonly Slot348CashIconValueProvider                                   _iconValueProvider;
        private readonly Slot348JackpotDataQueue                                        _jackpotDataQueue;
        private readonly Slot348ReSpinIconFactory                                       _iconFactory;
        private readonly ISlot348IconsConfig                                            _iconsConfig;
        /// <summary>
        /// Looked up on first use, so the sound scene must be loaded before an icon first plays the
        /// win sound.
        /// </summary>
        private readonly Lazy<SoundPlayerNode>                                          _winSound;
        private readonly Lazy<ContainerNode>                                            _holder;
        public List<int>                                                                JackpotIcons { get; } = new List<int>();
        /// <summary>
        /// At most one icon per grid position; the same map backs GetIcon, IsExists and removal.
        /// </summary>
        protected readonly IDictionary<Point, ISlot348ReSpinIcon>                       _icons = new Dictionary<Point, ISlot348ReSpinIcon>();

        public Slot348ReSpinStickyIconsController(ISlotSceneProvider sceneProvider,
                                                  Slot348ReSpinIconFactory iconFactory,
                                                  Slot339StickyIconPositionProvider iconPositionProvider,
                                                  Slot348CashIconValueProvider iconValueProvider,
                                                  IStartGameResponseProvider startGameResponseProvider,
                                                  ISlot348IconsConfig iconsConfig,
                                                  IProgressionWinDataProvider progressionDataProvider,
                                                  Slot348JackpotDataQueue jackpotDataQueue)
        {
            _iconFactory = iconFactory;
            _iconPositionProvider = iconPositionProvider;
            _iconValueProvider = iconValueProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = iconsConfig;
            _progressionDataProvider = progressionDataProvider;
            _jackpotDataQueue = jackpotDataQueue;
            // The holder is resolved on first add or remove, not at construction.
            _holder = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("wild_holder"));
            _winSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>("rs_icon_win").ExtractSound());
        }

        public Task SetStickyIconsAsync(CancellationToken token)
        {
            // Trigger icons get 20 added to DrawableIndex, the offset SetupIcon subtracts before
            // pricing, so DrawableIndex 3 becomes id 23 and is priced as paytable id 3. Completes
            // when every icon is added.
            return Task.WhenAll(_progressionDataProvider.GetReSpinTriggerIcons().Select(i => AddIconAsync(i.DrawableIndex + 20, i.AsPoint(), token)));
        }

        public async Task AddIconAsync(int iconId, Point position, CancellationToken token)
        {
            var icon = await AddIconInternalAsync(iconId, position, token);
            if (icon == null)
            {
                return;
            }
            // A null icon means creation was cancelled, so there is nothing to set to idle.
            icon.IdleState();
        }

        public void SetupIcon(ISlot348ReSpinIcon icon, CancellationToken token)
        {
            // Only Cash icons get a price. The factory builds Slot348ReSpinCashIconUiControl for
            // every Cash type, so the cast matches the icons it produced.
            if (icon.IconType == Slot348ReSpinIconTypes.Cash)
            {
                var cashIconControl = icon as Slot348ReSpinCashIconUiControl;
                // Removes the offset of 20 to get the paytable id, so id 25 is priced as paytable
                // id 5.
                var iconIndex = cashIconControl.IconId - 20;
                var price = _iconValueProvider.GetIconPrice(iconIndex);
                cashIconControl.SetPrice(price);
            }
        }

        public async Task AddIconWithAnimAsync(int iconId, Point position, CancellationToken token)
        {
            var icon = await AddIconInternalAsync(iconId, position, token);
            if (icon == null)
            {
                return;
            }
            // Stopping before playing restarts the sound when icons are added in quick succession.
            _winSound.Value.Stop();

            // The win animation is not awaited, so the method returns while the icon is still
            // animating.
            icon.WinAnimationAsync(token);
            _winSound.Value.Play();
        }

        public Task RestoreIconsAsync(CancellationToken token)
        {
            // Restores the icons on the start-game view reels whose ids are in ReSpinCashIconsIds,
            // using DrawableIndex with no offset added, unlike SetStickyIconsAsync.
            return Task.WhenAll(_startGameResponseProvider.Response.SpinResponse.ViewReels.Find(_iconsConfig.ReSpinCashIconsIds).Select(i => AddIconAsync(i.DrawableIndex, i.AsPoint(), token)));
        }

        public async Task AnimateAllIconsAsync(CancellationToken token)
        {
            // The sound plays once, only after every stored icon's win animation has completed.
            await Task.WhenAll(_icons.Values.Select(i => i.WinAnimationAsync(token)));
            _winSound.Value.Play();
        }

        public ISlot348ReSpinIcon GetIcon(Point position)
        {
            // Throws for a position with no icon, so callers should check IsExists first.
            return _icons[position];
        }

        public bool IsExists(Point position)
        {
            return _icons.ContainsKey(position);
        }

        public void RemoveIcons()
        {
            // Keys are copied to a list because RemoveIcon changes the dictionary during the loop.
            foreach (var position in _icons.Keys.ToList())
            {
                RemoveIcon(position);
            }
        }

        public void RemoveIcon(Point position)
        {
            // An empty position is ignored, so removing twice is harmless.
            if (_icons.TryGetValue(position, out var icon))
            {
                // Removed from the map, detached from the holder, then disposed, so no stored
                // entry points to a disposed icon.
                _icons.Remove(position);
                _holder.Value.RemoveChild(icon.Node);
                icon.Dispose();
            }
        }

        private async Task<ISlot348ReSpinIcon> AddIconInternalAsync(int iconId, Point position, CancellationToken token)
        {
            // Stays null when creation is cancelled; callers treat null as "nothing added".
            ISlot348ReSpinIcon icon = null;
            try
            {
                icon = await _iconFactory.CreateIconAsync(iconId, token);
                // An occupied position makes Dictionary.Add throw. Only cancellation is caught, so
                // that exception leaves the method before positioning, pricing or the jackpot
                // check.
                _icons.Add(position, icon);
                SetIconPosition(icon, position);
                SetupIcon(icon, token);
                // Reports the original iconId, including any offset of 20 added by the caller.
                _jackpotDataQueue.CheckIcon(iconId);
            }
            catch (OperationCanceledException)
            {
            }
            return icon;
        }

        private void SetIconPosition(ISlot348ReSpinIcon icon, Point position)
        {
            // The node is added to the holder before its position is set, so the position applies
            // within the holder.
            _holder.Value.AddChild(icon.Node);
            var iconPosition = GetIconPosition(position);
            icon.Node.TransformModel.Position = iconPosition;
        }

        private Vector2D GetIconPosition(Point position)
        {
            // Always passes 1 as the first argument to the position provider.
            return _iconPositionProvider.GetIconPosition(1, position);
        }

        /// <summary>
        /// Disposing clears every icon through the same path as RemoveIcons.
        /// </summary>
        public void Dispose()
        {
            RemoveIcons();
        }
    }
}
