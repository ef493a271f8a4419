/*
 * Converts a re-spin server response into the shared Slot349 spin model, covering sticky icons,
 * jackpots and per-position scatter accumulations. Map always sets route, transposed reels,
 * free-spin counts, re-spin mode and win type. Each optional section is copied only when present,
 * otherwise the target keeps its current value. Sticky-icon positions go through the Slot336
 * positions provider. Win lines are built last because they need the transposed reel count.
 */
#nullable enable
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot349.Providers.ReSpin {
    public class Slot349MaasReSpinRouteProvider : IProvider<Slot349MaasReSpinResponse, Slot349MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ISlot336PositionsProvider _positionsProvider;

        public Slot349MaasReSpinRouteProvider(ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ISlot336PositionsProvider positionsProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _positionsProvider = positionsProvider;
        }

        public Slot349MaasSpinModel ConvertObject(Slot349MaasReSpinResponse obj)
        {
            var model = new Slot349MaasSpinModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot349MaasReSpinResponse source, Slot349MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;

            // Starts empty so the model has a non-null list when Combinations is absent.
            target.WinLines = new List<Line>();
            target.ReSpinMode = source.ReSpinMode;
            target.ReSpins = source.ReSpins;
            // WinType is read without a null check, unlike WinInfo below.
            target.WinType = source.WinType.WinType.ParseValuedEnum<ExtraWinType>(0);

            if (source.ReSpinAccumulations != null) 
                Convert(source, target);
        
            // On a fresh model from ConvertObject, a missing WinInfo leaves WinAmount at its
            // default.
            if (source.WinInfo != null) 
                target.WinAmount = source.WinInfo.WinAmount;
            
            if (source.Jackpots != null)
                target.Jackpots = source.Jackpots;
            
            if (source.JackPotReSpinPrizes != null)
                target.JackPotReSpinPrizes = source.JackPotReSpinPrizes;
            
            if (source.NewStickyIcons != null)
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);

            if (source.Accumulations != null)
                target.Accumulations = source.Accumulations;
            
            if (source.UserBalance != null)
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;

            if (source.DoubledRespin != null)
                target.DoubledRespin = source.DoubledRespin;
            
            if (source.SocialJackpot != null)
                target.SocialJackpot = source.SocialJackpot;

            // Runs after ViewReels is assigned because ReelCount is taken from the transposed
            // grid.
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = target.ViewReels.Count; 
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }
        }
        
        /// <summary>
        /// Reads the characters at index 2 and 4 of each scatter key as single digits, so each
        /// coordinate is limited to 0–9. For example, a key whose third character is '3' and fifth
        /// is '1' maps its value to (3, 1).
        /// </summary>
        private static void Convert(Slot349MaasReSpinResponse source, Slot349MaasSpinModel target)
        {
            var reSpinAccumulation = new Dictionary<KeyValuePair<int, int>, long>();

            foreach (var item in source.ReSpinAccumulations.ScatIcons)
            {
                // A non-digit character makes int.Parse throw FormatException. A key shorter than
                // five characters throws IndexOutOfRangeException.
                var posX = int.Parse(item.Key[2].ToString());
                var posY = int.Parse(item.Key[4].ToString());

                // KeyValuePair<int,int> compares by value, so two keys giving the same digits
                // throw ArgumentException on Add.
                reSpinAccumulation.Add(new KeyValuePair<int, int>(posX, posY), item.Value);
            }

            // The target receives a new dictionary copied from the local one.
            target.ReSpinAccumulations =
                new Dictionary<KeyValuePair<int, int>, long>(reSpinAccumulation);
        }
    }
}
