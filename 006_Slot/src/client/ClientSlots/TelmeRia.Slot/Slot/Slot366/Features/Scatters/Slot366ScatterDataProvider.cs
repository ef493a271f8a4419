/*
 * Builds the display model for one cash or scatter icon. The price comes from the start-game
 * paytable scaled by the current bet. Color and jackpot state come from the scatter config's icon
 * mappings. The multiplier comes from the split provider's blue scatters at the icon's cell. On
 * game start or recovery, the color becomes yellow unless the icon is configured as non-restored,
 * and newly landed blue scatters also count toward the multiplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Respins.Split;

namespace TelmeRia.Slot.Slot.Slot366.Features.Scatters
{
    public class Slot366ScatterDataProvider : ISlot366ScatterDataProvider
    {
        private readonly Lazy<IReadOnlyDictionary<int, PayTableItem>> _payTable;
        private readonly GameFeatureManager _betManager;
        private readonly ISlot366ScatterConfig _scatterConfig;
        private readonly Slot366IconsConfig _iconsConfig;
        private readonly ISlot366ScatSplitProvider _scatSplitProvider;

        public Slot366ScatterDataProvider(
            IStartGameResponseProvider startGameResponseProvider,
            GameFeatureManager betManager,
            ISlot366ScatterConfig scatterConfig,
            Slot366IconsConfig iconsConfig,
            ISlot366ScatSplitProvider scatSplitProvider)
        {
            _betManager = betManager;
            _scatterConfig = scatterConfig;
            _iconsConfig = iconsConfig;
            _scatSplitProvider = scatSplitProvider;
            // The paytable is read lazily on first price lookup, so the start-game response only
            // has to exist by then, not at construction.
            _payTable = new Lazy<IReadOnlyDictionary<int, PayTableItem>>(() 
                => startGameResponseProvider.Response.Paytable);
        }

        public Slot366ScatterValueDataModel GetData(IconIndex icon, bool isStartOrRecovery)
        {
            var iconId = icon.DrawableIndex;
            var dataModel = new Slot366ScatterValueDataModel
            {
                DrawableIndex = iconId,
                Price = GetIconValue(iconId),
                Color = GetIconColor(iconId),
                State = GetState(iconId),
                Multiplier = GetMultiplier(icon, isStartOrRecovery),
                IsJackpot = GetJackpotStatus(iconId)
            };

            // On start or recovery, restored icons are shown in the collected yellow color instead
            // of their mapped color.
            if (isStartOrRecovery && !_iconsConfig.NonRestoredCashIcons.Contains(iconId))
            {
                dataModel.Color = "yellow";
            }

            return dataModel;
        }

        private long GetIconValue(int iconId)
        {
            var bet = _betManager.FeatureValue;
            // Uses the first prize of the paytable item whose Id matches the drawable index. If
            // there is no such item, the result is null.
            var iconPrice = _payTable.Value.Values.ToList().FirstOrDefault(x => x.Id == iconId)?.Prizes.FirstOrDefault();
            // Multiplies before dividing. A prize of 50 with a bet of 200 gives 50*200/100 = 100.
            // A null prize falls through to 0.
            return iconPrice * bet / 100 ?? 0L;
        }

        /// <summary>
        /// Returns the key of the first mapping entry that lists the icon, or an empty string when
        /// no entry lists it.
        /// </summary>
        private string GetIconColor(int iconId) => _scatterConfig.IconsToColorMapping
                .Where(x => x.Value.Contains(iconId))
                .Select(x => x.Key)
                .FirstOrDefault() ?? string.Empty;

        /// <summary>
        /// Jackpot icons take their mapping key as the state. All other icons get "coin".
        /// </summary>
        private string GetState(int iconId) => _scatterConfig.IconsToJackpotMapping
                .Where(x => x.Value.Contains(iconId))
                .Select(x => x.Key)
                .FirstOrDefault() ?? "coin";

        private int GetMultiplier(IconIndex icon, bool isStartOrRecovery)
        {
            var respinInfo = _scatSplitProvider.GetScats();
            // Scatters that were already on the grid always count. Newly landed ones count only on
            // start or recovery.
            var combinedScats = new List<Slot366SplitScatInfo>().Concat(respinInfo.OldBlueScats);
            if (isStartOrRecovery)
            {
                combinedScats = combinedScats.Concat(respinInfo.NewBlueScats);
            }

            // Position X is matched against the reel and Y against the line. With no matching
            // scatter, the multiplier is 1.
            return combinedScats.FirstOrDefault(x => x.Position.X == icon.Reel && x.Position.Y == icon.Line)?.Multiplier ?? 1;
        }

        /// <summary>
        /// Uses the same mapping as GetState, so IsJackpot is true exactly when the state came from
        /// a mapping key and not from the "coin" fallback.
        /// </summary>
        private bool GetJackpotStatus(int iconId) 
            => _scatterConfig.IconsToJackpotMapping.Any(x => x.Value.Contains(iconId));
    }
}
