/*
 * Holds this slot's settings, filled by Load from a JSON object, with a default for each value
 * except LandingIcons. Other components read it through the config interfaces it implements; for
 * example, the scatter-wild icon id drives the wheel anticipation check. AnticipationMaxIconForWin
 * starts with a default instance, so it is usable before Load, and Load replaces it.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.SlotCommon.Slot222.Config;
using TelmeRia.Shared.Slot.SlotCommon.Slot264;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot263.Jackpot;
using TelmeRia.Slot.Slot.Slot263.Scatter;
using TelmeRia.Slot.Slot.Slot263.Wheel;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using Newtonsoft.Json.Linq;
using NRE = TelmeRia.Shared.Slot.Config.NRE;

namespace TelmeRia.Slot.Slot.Slot263
{
	public class Slot263Config : ICustomGameConfig, ILandingIconsConfig, IJackpotConfig, ISlot263JackpotConfig, IWheelOfFortuneConfig
	{
		/// <summary>
		/// Maps prize ids 0 to 4 to prize types; it is a public mutable field, and Load does not
		/// change it.
		/// </summary>
		public IDictionary<int, PrizeType> PrizeIds = new Dictionary<int, PrizeType>()
		{
			[0] = PrizeType.Wild,
			[1] = PrizeType.Jackpot,
			[2] = PrizeType.FreeSpins,
			[3] = PrizeType.Multiplier,
			[4] = PrizeType.Undefined
		};

		public int ScatterWildIconId { get; private set; }

		public int WildSpinsSectorId { get; private set; }

		public int MultiplierSectorId { get; private set; }

		public int BeforeWinDelay { get; private set; }

		public int BeforeSectorChangeDelay { get; private set; }

		public Slot263WheelConfig InnerWheelConfig { get; private set; }

		public Slot263WheelConfig OuterWheelConfig { get; private set; }

		public Slot263WheelConfig InstantWheelConfig { get; private set; }

		/// <summary>
		/// Unlike most settings here, this one has a public setter, so code outside Load can
		/// replace it after loading.
		/// </summary>
		public Slot263WheelConfig WheelOfFortuneConfig { get; set; }

		public IList<int> JackpotProgressiveIds { get; private set; }

		public int JackpotShiftDuration { get; private set; }

		public int JackpotCountingDelta { get; private set; }

		public IDictionary<LandingIconType, IList<int>> LandingIcons { get; set; }

		public ISlot222AnticipationMaxIconForWinConfig AnticipationMaxIconForWin { get; private set; } = new Slot264AnticipationMaxIconForWinConfig();

		public void Load(JObject json)
		{
			ScatterWildIconId = NRE.JsonUtils.ReadInt(json, "ScatterWildIconId", 2);
			WildSpinsSectorId = NRE.JsonUtils.ReadInt(json, "WildSpinsSectorId", 0);
			MultiplierSectorId = NRE.JsonUtils.ReadInt(json, "MultiplierSectorId", 3);
			BeforeWinDelay = NRE.JsonUtils.ReadInt(json, "BeforeWinDelay", 2000);
			BeforeSectorChangeDelay = NRE.JsonUtils.ReadInt(json, "BeforeSectorChangeDelay", 860);
			InnerWheelConfig = NRE.JsonUtils.ReadObject(json, "InnerWheelConfig", () => new Slot263WheelConfig());
			OuterWheelConfig = NRE.JsonUtils.ReadObject(json, "OuterWheelConfig", () => new Slot263WheelConfig());
			InstantWheelConfig = NRE.JsonUtils.ReadObject(json, "InstantWheelConfig", () => new Slot263WheelConfig());
			WheelOfFortuneConfig = NRE.JsonUtils.ReadObject(json, "WheelOfFortuneConfig", () => new Slot263WheelConfig());
			// The default progressive ids are 0 through 3 when the array is absent.
			JackpotProgressiveIds = NRE.JsonUtils.ReadArray(json, "JackpotProgressiveIds", new[] { 0, 1, 2, 3 });
			// These two JSON keys start in lowercase, unlike most keys here, and are read exactly
			// as written.
			JackpotShiftDuration = NRE.JsonUtils.ReadInt(json, "jackpotShiftDuration", 250);
			JackpotCountingDelta = NRE.JsonUtils.ReadInt(json, "jackpotCountingDelta", 100);
			// No default is given here, so what LandingIcons holds when the key is missing depends
			// on ReadDictionary.
			LandingIcons = NRE.JsonUtils.ReadDictionary<LandingIconType, IList<int>>(json, "LandingIcons");
			AnticipationMaxIconForWin = NRE.JsonUtils.ReadObject(json, "anticipationMaxIconForWin", () => new Slot264AnticipationMaxIconForWinConfig());
		}
	}
}
