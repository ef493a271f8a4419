/*
 * Places and animates coin controls inside the scene holders found by the "holder_{0}" pattern,
 * keyed by grid position. A coin is created on first use through the UI control factory and cached
 * in a dictionary, so SetStickyIconsAsync and ShowCoinWinAsync reuse one coin per position.
 * ResetAll empties every holder and the cache, and Dispose calls ResetAll.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293StickyIconsController : IDisposable
    {
        private const string HolderPattern = "holder_{0}";
        
        private readonly IStageHolder _stage;
        private readonly ISlotUiControlFactory _factory;
        /// <summary>
        /// Lazy, so the scene is searched once on first use. Each position is used as an index into
        /// this list, so it must be less than the list's count.
        /// </summary>
        private readonly Lazy<List<ContainerNode>> _coinHolders;
        private readonly IDictionary<int, Slot293CoinUiControl> _coins = new Dictionary<int, Slot293CoinUiControl>();

        public Slot293StickyIconsController(
            ISlotSceneProvider scene, 
            ISlotUiControlFactory factory,
            IStageHolder stage)
        {
            _factory = factory;
            _stage = stage;
            _coinHolders = new Lazy<List<ContainerNode>>(() =>
                scene.SlotScene.FindAllByPattern<ContainerNode>(HolderPattern));
        }
        
        private async Task CreateCoinAsync(int position, CancellationToken token)
        {
            // Prevents adding the same key twice, which Dictionary.Add would reject with an
            // exception.
            if (_coins.ContainsKey(position))
                return;

            var coin = await _factory.CreateAndInitializeAsync<Slot293CoinUiControl>(_coinHolders.Value[position])
                .WithCancellation(token);

            // If the await above throws on cancellation, this Add is skipped and a later call
            // tries to create the coin again.
            _coins.Add(position, coin);
        }

        public async Task SetStickyIconsAsync(IList<int> positions, double value, bool animated, CancellationToken token)
        {
            foreach (var position in positions)
                await SetStickyIconAsync(position, value, animated, token);
        }

        private async Task SetStickyIconAsync(int position, double value, bool animated, CancellationToken token)
        {
            if (!_coins.ContainsKey(position))
                await CreateCoinAsync(position, token);

            SetCoinText(position, value);
            _coins[position].Show(animated);
        }

        private void SetCoinText(int position, double value)
        {
            if (_coins.ContainsKey(position) && _coins[position] != null)
                _coins[position].SetCoinValue(value);
        }
        
        public async Task ShowCoinWinAsync(int position, double value, CancellationToken token)
        {
            // The text is set only for a coin created here; an existing coin keeps the value set
            // earlier by SetStickyIconsAsync.
            if (!_coins.ContainsKey(position))
            {
                await CreateCoinAsync(position, token);
                SetCoinText(position, value);
            }
            
            await _coins[position].WinAsync(token);
        }
        
        public void ResetAll()
        {
            // Removes the coin nodes from their holders; clearing the dictionary afterwards lets
            // later calls create fresh coins.
            foreach (var holder in _coinHolders.Value)
                holder.RemoveAllChildren();

            _coins.Clear();
        }

        public void Dispose()
        {
            ResetAll();
        }
    }
}
