/*
 * Builds the display data for a scatter icon from its icon id, using the start-game pay table, the
 * current bet and the cash icon configuration. Each property of the model comes from a separate
 * lookup keyed by icon id. When double scatter jackpot data is passed, a second model for its
 * first jackpot id is nested at the same position.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins.RedFreeSpin.Jackpots;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter
{
	public class Slot376ScatDataProvider : ISlot376ScatDataProvider
	{
		private readonly IResponseProvider<Slot376MaasStartGameModel> _startGameResponseProvider;
		private readonly IBetManagerProvider _betManagerProvider;
		private readonly Slot376ParamsConfig _slotConfig;
		private readonly Slot376CashIconsConfig _cashIconsConfig;

		public Slot376ScatDataProvider(IResponseProvider<Slot376MaasStartGameModel> startGameResponseProvider, IBetManagerProvider betManagerProvider,
			Slot376ParamsConfig slotConfig, Slot376CashIconsConfig cashIconsConfig)
		{
			_startGameResponseProvider = startGameResponseProvider;
			_betManagerProvider = betManagerProvider;
			_slotConfig = slotConfig;
			_cashIconsConfig = cashIconsConfig;
		}

		public Slot376ScatterDataModel GetScatData(int iconId, Point position, Slot376RedFreeSpinJackpotInfo doubleScatData = null)
		{
			var scatterDataModel= new Slot376ScatterDataModel
			{
				DrawableIndex = iconId, CurrentPosition = position, Color = GetColorIdByIconIndex(iconId), Price = GetScatValue(iconId),
				IsCounterMultiplier = IsCounterMultiplier(iconId), CounterMultiplier = GetCounterMultiplier(iconId), IsJackpot = IsJackpot(iconId), JackpotType = GetJackpotType(iconId),
				WinLinesMultiplier = GetWinLinesMultiplier(iconId)
			};

			// Only the first jackpot id of the double scatter data is used for the nested model.
			if (doubleScatData != null)
			{
				var id = doubleScatData.JackpotIds[0];
				scatterDataModel.ExtraModel= new Slot376ScatterDataModel
				{
					DrawableIndex = id, CurrentPosition = position, Color = GetColorIdByIconIndex(id), Price = GetScatValue(id),
					IsCounterMultiplier = IsCounterMultiplier(id), CounterMultiplier = GetCounterMultiplier(id), IsJackpot = IsJackpot(id), JackpotType = GetJackpotType(id),
					WinLinesMultiplier = GetWinLinesMultiplier(id)
				};
			}

			return scatterDataModel;
		}

		/// <summary>
		/// Scales the icon's first pay table prize by the bet's feature value and divides it by the
		/// configured win line count. For example, prize 10, feature value 500 and 25 lines give 10
		/// * 500 / 25 = 200. An icon missing from the pay table is worth 0.
		/// </summary>
		private long GetScatValue(int iconId)
		{
			var payTableItem = _startGameResponseProvider.Current.PayTable.FirstOrDefault(x => x.id == iconId);
			if (payTableItem == null)
			{
				return 0;
			}

			return payTableItem.prizes.First() * _betManagerProvider.BetManager.FeatureValue / _slotConfig.WinLinesCount;
		}

		private string GetColorIdByIconIndex(int iconId)
		{
			// Returns the key of the first colour whose icon list contains the id, by looking that
			// key up again from the matching list. When no list contains the id, the result is
			// string.Empty.
			foreach (var cashIconsConfig in _cashIconsConfig.IconsToColorMapping.Values)
			{
				if (cashIconsConfig.Contains(iconId))
				{
					var keyValue = _cashIconsConfig.IconsToColorMapping.FirstOrDefault(x => x.Value == cashIconsConfig);
					return keyValue.Key;
				}
			}

			return string.Empty;
		}

		private bool IsCounterMultiplier(int iconId)
		{
			return _cashIconsConfig.MultiplierIcons.Contains(iconId);
		}

		/// <summary>
		/// Returns the first multiplier key whose icon list contains the id, or 0 when none does.
		/// GetWinLinesMultiplier follows the same rule with its own mapping.
		/// </summary>
		private int GetCounterMultiplier(int iconId)
		{
			return _cashIconsConfig.IconsToCounterMultiplierMapping.Where(x => x.Value.Contains(iconId)).Select(x => x.Key).FirstOrDefault();
		}

		private bool IsJackpot(int iconId)
		{
			return _cashIconsConfig.JackpotIcons.Contains(iconId);
		}

		private string GetJackpotType(int iconId)
		{
			// Returns null when the icon has no jackpot mapping.
			return _cashIconsConfig.IconsToJackpotMapping.Where(x => x.Key == iconId).Select(x => x.Value).FirstOrDefault();
		}

		private int GetWinLinesMultiplier(int iconId)
		{
			return _cashIconsConfig.IconsToWinLinesMultiplierMapping.Where(x => x.Value.Contains(iconId)).Select(x => x.Key).FirstOrDefault();
		}
	}
}
