/*
 * Runs the respin prize grid. It creates the grid and its sound control under the
 * "prize_grid_holder" node, fills cell values, plays the landing, collection and win animations,
 * and removes the grid afterwards. CreateGridAsync must complete before any call that uses the
 * grid or its sound. RemoveGrid clears the grid reference. During collection, the footer skip
 * button cancels a private source that is linked with the slot token, which cuts the fly
 * animations short; the final win step still uses the slot token alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.UI;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic.Controllers
{
    public class Slot278PrizeGridController
    {
        private readonly ISpinStopFooter _footer;
        private readonly Lazy<ContainerNode> _holder;
        private readonly ISlotUiControlFactory _factory;
        private readonly Slot278RespinPanelUpdater _updater;
        private readonly Slot278FlyIconController _controller;
        private readonly Slot278IconReplaceController _replacer;
        private readonly IJackpotPanel<DefaultJackpotPanelItem> _panel;

        private Slot278PrizeGridUiControl _grid;
        private Slot278PrizeGridSoundControl _gridSound;
        /// <summary>
        /// Replaced at the start of every collection; OnSkip cancels it.
        /// </summary>
        private CancellationTokenSource _skipToken = new CancellationTokenSource();
        
        public Slot278PrizeGridController(ISpinStopFooter footer, ISlotSceneProvider scene,
            ISlotUiControlFactory factory, Slot278FlyIconController controller,
            Slot278IconReplaceController replacer, Slot278RespinPanelUpdater updater,
            IJackpotPanel<DefaultJackpotPanelItem> panel)
        {
            _panel = panel;
            _footer = footer;
            _updater = updater;
            _factory = factory;
            _replacer = replacer;
            _controller = controller;
            // Lazy, so the scene is only queried when the grid is first created or removed.
            _holder = new Lazy<ContainerNode>(() => scene.SlotScene.FindById<ContainerNode>("prize_grid_holder"));
        }

        public async Task CreateGridAsync(CancellationToken token)
        {
            _grid = await _factory.CreateAndInitializeAsync<Slot278PrizeGridUiControl>(_holder.Value, token)
                .WithCancellation(token);
            _gridSound = await _factory.CreateAndInitializeAsync<Slot278PrizeGridSoundControl>(_holder.Value, token)
                .WithCancellation(token);
        }

        /// <summary>
        /// A new item is built for each prize cell. An icon at the same position supplies the
        /// jackpot and value; otherwise the prize's own data is used. Only positions listed in
        /// prizes are written.
        /// </summary>
        public void SetGridValues(IList<PrizeGridItemData> prizes, IList<PrizeGridItemData> icons)
        {
            foreach (var prize in prizes)
            {
                PrizeGridItemData data = new PrizeGridItemData
                {
                    Position = prize.Position
                };
                var icon = icons.FirstOrDefault(x => x.Position == prize.Position);
                data.Jackpot = icon?.Jackpot ?? prize.Jackpot;
                data.Value = icon?.Value ?? prize.Value;

                _grid.Set(data);
            }
        }

        public ContainerNode GetItem(int index)
        {
            var item = _grid.GetItem(index);
            return item;
        }

        public async Task CollectGridValuesAsync(IList<PrizeGridItemData> grid,
            IList<PrizeGridItemData> icons, long startWinAmount, long resultWinAmount,
            CancellationToken slotToken)
        {
            // A fresh source for each collection, because an earlier skip may have cancelled the
            // old one.
            _skipToken = new CancellationTokenSource();
            // Cancelled by either the slot token or a skip, and disposed when the method returns.
            using var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(slotToken, _skipToken.Token);
            CancellationToken token = linkedSource.Token;
            ToSkip();

            _updater.Start(icons.Count(x => x.Gold));
            // The running total starts at startWinAmount and grows by each icon value in order.
            // Example: a start of 100 with icons of 20 and 30 sends 120, then 150, to the fly
            // animation.
            long totalWin = startWinAmount;
            await _controller.CreateFlyAsync(_grid, token);
            // Icons are handled one at a time; the next starts only after the current icon's fly
            // and panel win both finish.
            foreach (var icon in icons)
            {
                List<Task> tasks = new List<Task>();
                int index = icon.Position;
                _replacer.ChangeSingleIcon(index);
                // Only an icon with a jackpot id of 0 or more shows a panel win, and it runs
                // alongside the fly.
                if (icon.Jackpot >= 0)
                {
                    tasks.Add(_panel.GetItem(i => i.JackpotId == icon.Jackpot).ShowWinAsync(token));
                }

                totalWin += icon.Value;
                tasks.Add(_controller.MoveToFooterAsync(_grid, index, totalWin, icon.Gold, token));
                await Task.WhenAll(tasks);
            }

            List<Task> gridTasks = new List<Task>();
            foreach (PrizeGridItemData icon in icons)
            {
                // Uses slotToken rather than the linked token, so a skip does not cut these
                // animations. grid.First requires every icon position to be present in grid.
                gridTasks.Add(_grid.WinAsync(grid.First(x => x.Position == icon.Position), slotToken));
            }

            if (gridTasks.Count > 0)
            {
                // The win sound plays once, and only when at least one icon exists.
                _gridSound.PlayWinSound();
            }
            await Task.WhenAll(gridTasks);
            // With no footer, or after slot cancellation, nothing after this point runs: no final
            // total, no end of skip mode, no icon clearing and no removal from the holder.
            if (_footer == null || slotToken.IsCancellationRequested)
            {
                return;
            }
            // The final total comes from resultWinAmount, not from the running total.
            _footer.SetTotalWin(resultWinAmount);

            ToDisableSkip();

            _replacer.ClearIconsAfterReplaces();
            _controller.RemoveFromHolder(slotToken);
        }

        public void ShowAppear(IList<PrizeGridItemData> icons)
        {
            if (icons.Count > 0)
            {
                _gridSound.PlayLandingSound();
            }
            foreach (var icon in icons)
            {
                _grid.ShowAppear(icon);
            }
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _grid.ShowAsync(token);
        }

        public void Restore()
        {
            _grid?.Restore();
        }

        public void RemoveGrid()
        {
            _grid.Hide();
            _holder.Value.RemoveChild(_grid);
            _holder.Value.RemoveChild(_gridSound);
            _grid = null;
        }

        private void ToSkip()
        {
            // Subscribes before entering skip mode so that any press is caught.
            _footer.OnSkipPressed += OnSkip;
            _footer.ToSkip();
        }

        private void ToDisableSkip()
        {
            // Ends skip mode, puts the footer back in busy-stop and unsubscribes.
            _footer.DisableSkip();
            _footer.ToBusyStop();
            _footer.OnSkipPressed -= OnSkip;
        }

        private void OnSkip()
        {
            // Cancels only the current collection's fly steps. The handler then removes itself, so
            // a single press acts once, and calls _updater.Actualize.
            _skipToken.Cancel();
            _footer.OnSkipPressed -= OnSkip;
            _updater.Actualize();
        }
    }
}
