/*
 * Describes the reel layout for slot 276. It uses five reels by three lines and scatter icons 1
 * and 34. It adds one graphics parameter entry with the same reel, line and scatter settings. It
 * defines a single reel mapping covering the whole 5×3 view, whose engine detector reports it as
 * always active. No line model is created.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Shared;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot276
{
	public class Slot276SlotParams : MultiEngineSlotParams
	{
		public Slot276SlotParams() : base(-1, -1)
		{
		}

		protected override Size ViewReelsSize => new Size(5, 3);

		protected override void DefineSlotParams()
		{
			ReelCount = 5;
			LineCount = 3;
			ResourceConvention = new MultiEngineResourceNameConvention();
			BonusIcons = new List<IconDescr>();
			ScatterIcons = new List<IconDescr>
			{
				new IconDescr(1, 1),
				new IconDescr(34, 1)
			};
			WildIcons = new List<IconDescr>
			{
				new IconDescr(2, 33)
			};
			// Adds one graphics entry; other providers index Params by engine id.
			Params.Add(GetSymbolGraphicsSlotParams());
		}

		private IGraphicsSlotParams GetSymbolGraphicsSlotParams()
		{
			return new DefaultGraphicsSlotParams
			{
				ReelCount = 5,
				LineCount = 3,
				ResourceConvention =  new MultiEngineResourceNameConvention(),
				BonusIcons = new List<IconDescr>(),
				ScatterIcons = new List<IconDescr>
				{
					new IconDescr(1, 1),
					new IconDescr(34, 1)
				},
				WildIcons = new List<IconDescr>{new IconDescr(2, 1)},
			};
		}

		public override IResourceNameConvention CreateResourceConvention() => new MultiEngineResourceNameConvention();

		protected override void DefineMapReels()
		{
			// Utils.Pow(3, 5) gives 243, passed as the second argument of the win-lines mapping.
			var size = Utils.Pow(3, 5);
			// The rectangle spans the full ViewReelsSize, so this mapping covers every view
			// position.
			ReelMappings.Add(new MultiEngineReelMapping(new Rectangle(ViewReelsSize), ViewReelsSize, 
				new WinLinesMapping(1, size), new AlwaysActiveEngineDetector()));
		}

		public override ILineModel CreateLineModel(ContainerNode scene, IResourceFactory resourceFactory)
		{
			return null;
		}
	}
}
