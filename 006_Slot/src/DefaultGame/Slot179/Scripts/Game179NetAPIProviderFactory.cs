/*
 * Converts server messages into the reel client's models. Spin and scatter responses use stock
 * providers. Start-game responses go through a subclass that runs the base conversion first. It
 * then walks every cell of the initial reels and swaps any progressive denomination icon or
 * full-progress diamond icon for one taken from the configured regular icons by
 * Slot242Helper.GetRandomItem.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon.Slot179;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;
using ScatterGameResponse=TelmeRia.Core.ReelNetAPI.Model.ScatterResponse;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot179
{
	internal class Slot179StartGameResponseProvider : StartGameResponseProvider
	{
		readonly Slot179Config _slotConfig;

		public Slot179StartGameResponseProvider(Slot179Config slotConfig)
		{
			_slotConfig = slotConfig;
		}

		/// <summary>
		/// Edits response.InitialReels in place and returns the base conversion's own object. Only
		/// cells holding a denomination or diamond icon are rewritten; all other icons keep their
		/// values.
		/// </summary>
		public override TelmeRia.Core.ReelNetAPI.StartGameResponse ConvertObject(StartGameResponse gameResponse)
		{
			TelmeRia.Core.ReelNetAPI.StartGameResponse response = base.ConvertObject(gameResponse);

			var reels = response.InitialReels;
			for (int reelIndex = 0; reelIndex < reels.Count; reelIndex++)
			{
				for (int lineIndex = 0; lineIndex < reels[reelIndex].Count; lineIndex++)
				{
					int icon = reels[reelIndex][lineIndex];
					if (_slotConfig.Progressive.DenominationIcons.Contains(icon)
					    || _slotConfig.Progressive.FullProgressDiamondIcons.Contains(icon))
					{
						reels[reelIndex][lineIndex] = Slot242.Slot242Helper.GetRandomItem(_slotConfig.Progressive.RegularIcons);
					}
				}
			}

			return response;
		}
	}

	internal class Game179NetAPIProviderFactory : ProviderFactory
	{
		/// <summary>
		/// Each message type is registered once with its provider. The config is passed only to the
		/// start-game provider.
		/// </summary>
		public Game179NetAPIProviderFactory(Slot179Config slotConfig)
		{
			Register<SpinGameResponse, TelmeRia.Core.ReelNetAPI.SpinResponse>(new SpinResponseProvider());
			Register<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(new Slot179StartGameResponseProvider(slotConfig));
			Register<ScatterMiniGameMessage, ScatterGameResponse>(new ScatterGameResponseProvider());
		}
	}
}
