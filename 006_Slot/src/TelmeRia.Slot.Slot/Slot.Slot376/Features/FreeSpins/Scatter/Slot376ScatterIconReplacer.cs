/*
 * Overwrites icons on the reel engine used by the current free spin mode. Icons can be replaced
 * one at a time or from the mystery icon replacements in the current spin response.
 */
using System;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Model;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter
{
	public class Slot376ScatterIconReplacer : ISlot376ScatterIconReplacer
	{
		private readonly Slot376SwitcherConfig _switcherConfig;
		private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
		private readonly IMultiReelEngine _multiReelEngine;
		private readonly IResponseProvider<Slot376MaasSpinModel> _responseProvider;

		public Slot376ScatterIconReplacer(Slot376SwitcherConfig switcherConfig, ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider, IMultiReelEngine multiReelEngine,
			IResponseProvider<Slot376MaasSpinModel> responseProvider)
		{
			_switcherConfig = switcherConfig;
			_freeSpinsInfoProvider = freeSpinsInfoProvider;
			_multiReelEngine = multiReelEngine;
			_responseProvider = responseProvider;
		}

		public void ReplaceIcons()
		{
			foreach (var iconReplacement in _responseProvider.Current.MysteryIconReplacements.MysteryIconReplacements)
			{
				ReplaceIcon(new IconIndex(iconReplacement.Position.X, iconReplacement.Position.Y, iconReplacement.FromIconId, true), iconReplacement.ToIconId);
			}
		}

		/// <summary>
		/// Any exception from resolving the engine or setting the icon is caught and dropped, so
		/// this method never throws to its caller.
		/// </summary>
		public void ReplaceIcon(IconIndex iconIndex, int iconId)
		{
			try
			{
				var engineId = GetEngineId(iconIndex);
				_multiReelEngine.ReelEngines[engineId].ForceSetIconId(iconIndex.Reel, iconIndex.Line, iconId);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Resolves the engine afresh on each call. The current mode's EngineMode selects the first
		/// switcher with that GameMode, and that switcher's first engine index is used; for
		/// example, the green mode has EngineMode 2.
		/// </summary>
		private int GetEngineId(IconIndex iconIndex)
		{
			var freeSpinInfo = _freeSpinsInfoProvider.GetCurrentMode();
			var slotSwitcherConfig = _switcherConfig.SlotSwitchers.First(x => x.GameMode == freeSpinInfo.EngineMode);
			return slotSwitcherConfig.EngineIndexes.First();
		}
	}
}
