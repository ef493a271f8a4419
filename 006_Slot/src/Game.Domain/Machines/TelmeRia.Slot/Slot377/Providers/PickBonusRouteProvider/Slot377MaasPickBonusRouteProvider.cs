/*
 * Turns a pick-bonus round response into the same spin model the spin path uses, so the spin
 * response provider can build the client reply from either. ConvertObject creates an empty model
 * and delegates to Map. Map copies route, win, free-spin, balance and social-jackpot data, and it
 * passes the pick-bonus block through the injected converter.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Providers.PickBonus;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot377.Providers.PickBonusRouteProvider
{
    public class Slot377MaasPickBonusRouteProvider : IProvider<Slot377MaasPickBonusResponse, Slot377MaasSpinModel>
    {
        private readonly ISlot377PickBonusConverter _bonusGameProvider;

        public Slot377MaasPickBonusRouteProvider(ISlot377PickBonusConverter bonusGameProvider)
        {
            _bonusGameProvider = bonusGameProvider;
        }

        public Slot377MaasSpinModel ConvertObject(Slot377MaasPickBonusResponse obj)
        {
            var model = new Slot377MaasSpinModel();

            Map(obj, model);

            return model;
        }

        public void Map(Slot377MaasPickBonusResponse source, Slot377MaasSpinModel target)
        {
            // Route and WinInfo are read without null checks, so both must be present in the
            // response.
            target.NextRoute = source.Route.Next;
            target.WinAmount = source.WinInfo.WinAmount;

            // When WinType is absent, the model keeps its default win type instead of a parsed
            // value.
            if (source.WinType is not null)
            {
                target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.WinOnly);
            }

            // A missing free-spin, accumulated-win or free-spin-won block becomes 0 rather than
            // null.
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.FreeSpinAccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            // A pick round has no paylines, so the model gets an empty list here, never null.
            target.WinLines = new List<Line>();

            // When UserBalance is absent, the model keeps its existing balance value.
            if (source.UserBalance is not null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            target.PickBonusGame = _bonusGameProvider.Convert(source.PickBonusGame);

            // Only the first jackpot in the list is kept; a null or empty list leaves
            // SocialJackpot unset.
            if (source.SocialJackpot is not null && !source.SocialJackpot.SocialJackpots.IsNullOrEmpty())
            {
                target.SocialJackpot = source.SocialJackpot.SocialJackpots.FirstOrDefault();
            }
        }
    }
}
