/*
 * Prepares the landed-icon animations ("anim" and "anticipation") for every slot configuration.
 * For each engine index of a configuration, it takes that engine's icon model and the landed icon
 * ids from the IconsConfig entry at the same position. It processes each icon id and icon model
 * pair only once.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration.Configurations;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot280.Landing
{
	internal class Slot280LandedIconComponent : LandedIconComponent
	{
		private readonly Slot280SlotConfigurator _slotConfigurator;
		private readonly IMultiIconModel _multiIconModel;

		/// <summary>
		/// Records which pairs are done. Models are compared by reference, so the same id on two
		/// engines with separate models is processed twice.
		/// </summary>
		private readonly List<Slot280ProcessedIcon> _processedIcons = new List<Slot280ProcessedIcon>();
		
		public Slot280LandedIconComponent(Slot280SlotConfigurator slotConfigurator, IMultiIconModel multiIconModel) : base(null, "anim", "anticipation")
		{
			_slotConfigurator = slotConfigurator;
			_multiIconModel = multiIconModel;
		}

		public override void Initialize()
		{
			foreach (var config in _slotConfigurator.SlotConfigurations)
			{
				ProcessConfig(config);
			}
		}

		private void ProcessConfig(ISlot280SlotConfiguration config)
		{
			// IconsConfig is indexed in parallel with EngineIndexes, so both lists must have the
			// same length and order.
			for (var i = 0; i < config.EngineIndexes.Count; i++)
			{
				int engineIndex = config.EngineIndexes[i];
				IIconModel iconModel = _multiIconModel.IconModels[engineIndex];
				
				foreach (int iconId in config.IconsConfig[i].LandedIconsIds)
				{
					if (!_processedIcons.Exists(x => x.IconId == iconId && x.IconModel == iconModel))
					{
						ProcessIcon(iconId, iconModel);
						_processedIcons.Add(new Slot280ProcessedIcon(iconId, iconModel));
					}
				}
			}
		}
	}
}
