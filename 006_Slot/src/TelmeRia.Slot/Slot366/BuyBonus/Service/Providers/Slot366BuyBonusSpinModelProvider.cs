/*
 * Turns a bonus purchase response into a spin model so the purchase can travel the same path as a
 * normal spin. Reels are filled with a fixed placeholder grid, win lines are empty, and the model
 * is marked as triggered by buy bonus.
 */
using TelmeRia.Slot.Slot.Slot366.BuyBonus.Service.Dto;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using System.Collections.Generic;


namespace TelmeRia.Slot.Slot.Slot366.BuyBonus.Service.Providers
{
    public class Slot366BuyBonusSpinModelProvider : IProvider<Slot366BuyBonusDto, Slot366MaasSpinModel>
    {
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinModel;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startModel;
        /// <summary>
        /// Five reels of three rows, all icon 1; the same list instance is handed to every mapped
        /// model, so changing one model's reels changes them all.
        /// </summary>
        private readonly List<List<int>> _defaultViewReels = new List<List<int>>
        {
            new List<int> { 1, 1, 1 },
            new List<int> { 1, 1, 1 },
            new List<int> { 1, 1, 1 },
            new List<int> { 1, 1, 1 },
            new List<int> { 1, 1, 1 }
        };

        public Slot366BuyBonusSpinModelProvider(
            IResponseProvider<Slot366MaasSpinModel> spinModel,
            IResponseProvider<Slot366MaasStartGameModel> startModel)
        {
            _spinModel = spinModel;
            _startModel = startModel;
        }

        public Slot366MaasSpinModel ConvertObject(Slot366BuyBonusDto obj)
        {
            var target = new Slot366MaasSpinModel();

            Map(obj, target);

            return target;
        }

        public void Map(Slot366BuyBonusDto source, Slot366MaasSpinModel target)
        {
            // Route and UserBalance are dereferenced without null checks, so the response must
            // carry both; free spins may be absent.
            target.NextRoute = source.Route.Next; 

            target.ViewReels = _defaultViewReels;

            target.BalanceInCoins = source.UserBalance.BalanceInCoins;

            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;

            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;

            // Example: free spins present with a total of 0 gives false, and absent free spins
            // gives counts of 0 and false.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;

            target.ReSpin = source.ReSpin;

            target.IsBuyBonusTriggered = true;

            target.WinLines = new List<Line>();
        }
    }
}
