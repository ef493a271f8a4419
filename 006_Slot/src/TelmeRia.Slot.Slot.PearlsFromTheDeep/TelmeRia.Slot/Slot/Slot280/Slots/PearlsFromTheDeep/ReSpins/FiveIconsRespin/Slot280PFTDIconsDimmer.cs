/*
 * Dims a configured set of icons on the engine that won the game zone and restores them later.
 * DimIcons resolves that engine from the current spin response, the mode's engine list and the win
 * index. It then posts a "dimmed" state-machine event to the first child of each configured icon
 * node and records each node. UndimIcons posts "default" to every recorded node and forgets them.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot280.Config.Icons.Slot2;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;



namespace TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.FiveIconsRespin
{
	class Slot280PFTDIconsDimmer
	{
		private readonly ISlot280Slot2IconsConfig _iconsConfig;
		private readonly IMultiIconModel _multiIconModel;
		private readonly Slot280SlotConfigurator _slotConfigurator;
		private readonly Slot280BaseGameModeHolder _baseGameModeHolder;
		private readonly IResponseProvider<SpinResponse> _responseProvider;

		/// <summary>
		/// Holds only the nodes dimmed by the last DimIcons call, so UndimIcons restores those even
		/// if the mode or engine has changed since.
		/// </summary>
		private readonly List<AbstractNode> _dimmedIcons = new List<AbstractNode>();

		public Slot280PFTDIconsDimmer(
			ISlot280Slot2IconsConfig iconsConfig,
			IMultiIconModel multiIconModel,
			Slot280SlotConfigurator slotConfigurator,
			Slot280BaseGameModeHolder baseGameModeHolder,
			IResponseProvider<SpinResponse> responseProvider)
		{
			_iconsConfig = iconsConfig;
			_multiIconModel = multiIconModel;
			_slotConfigurator = slotConfigurator;
			_baseGameModeHolder = baseGameModeHolder;
			_responseProvider = responseProvider;
		}

		public void DimIcons()
		{
			var spinResponse = _responseProvider.Current;

			var mode = _baseGameModeHolder.GetModeFromServerResponse(spinResponse);
			var slotIndex = SpinResponseFeatureExtenstions.GetGameZoneWinIndexFeature(spinResponse).Index;
			var engineIndex = _slotConfigurator.GetEngineIndexesByMode(mode)[slotIndex];
			var iconModel = _multiIconModel.IconModels[engineIndex];

			// Clears any earlier dimming first, so repeated calls neither leave a previously
			// chosen engine's icons dimmed nor add duplicates to the list.
			UndimIcons();
			foreach (var iconId in _iconsConfig.DimmedIconsIds)
			{
				var icon = iconModel.Icon(iconId);
				// First() throws when the icon node has no children.
				icon.Children.First().PostStateMachineEvent("dimmed");
				_dimmedIcons.Add(icon);
			}
		}

		public void UndimIcons()
		{
			_dimmedIcons.ForEach(x => x.Children.First().PostStateMachineEvent("default"));
			_dimmedIcons.Clear();
		}
	}
}
