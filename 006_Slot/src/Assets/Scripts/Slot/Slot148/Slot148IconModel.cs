/*
 * Icon model that gives icons 14 to 23 several animated variants. The constructor stores the
 * animation parameters before building the variants, because CreateRandomWildIcons reads
 * AnimationCount. Each variant node "anim_{icon}_{j}" is wrapped once, has its actions collected
 * for every animation name, and is stored. Icon then picks a variant by reel index and falls back
 * to the base model.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Slot.Slot148.RandomWild;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot148
{
	internal class Slot148IconModel : SymbolIconModel
	{
		internal class RandomWildAnimation
		{
			public int Icon { get; set; }

			public int Index { get; set; }

			public AbstractNode Animation { get; set; }
		}

		private readonly IRandomWildAnimationParameters _parameters;

		private List<RandomWildAnimation> _randomWildIcons;

		public Slot148IconModel(ContainerNode iconsScene, ContainerNode soundsScene, IIconNameConvention nameConvention, IList<Symbol> superSymbols, IRandomWildAnimationParameters parameters, params string[] animationNames)
			: base(iconsScene, soundsScene, nameConvention, superSymbols, animationNames)
		{
			_parameters = parameters;
			CreateRandomWildIcons(iconsScene, animationNames);
		}

		private void CreateRandomWildIcons(ContainerNode icons, string[] animationNames)
		{
			_randomWildIcons = new List<RandomWildAnimation>();
			foreach (int icon in Slot148Constants.IconsForRandomWildFeature)
			{
				for (int j = 0; j < _parameters.AnimationCount; j++)
				{
					ControlNode controlNode = icons.FindById<ControlNode>($"anim_{icon}_{j}");
					// Missing variant nodes are skipped, so an icon can have fewer stored variants
					// than AnimationCount.
					if (controlNode == null)
					{
						continue;
					}
					ReferenceNode referenceNode = WrapIcon(controlNode);
					foreach (string animation in animationNames)
					{
						CollectActions(referenceNode, animation);
					}
					_randomWildIcons.Add(new RandomWildAnimation
					{
						Icon = icon,
						Index = j,
						Animation = referenceNode
					});
				}
			}
		}

		public override AbstractNode Icon(int icon, bool animated, int reelIndex = 0)
		{
			if (animated && Slot148Constants.IconsForRandomWildFeature.Contains(icon))
			{
				// The variant is reelIndex modulo AnimationCount; with a count of 3, reel 4 uses
				// variant 1. Every matching call returns the same stored node, and with no stored
				// entries the base icon is used.
				AbstractNode abstractNode = _randomWildIcons.FirstOrDefault((RandomWildAnimation item) => item.Icon == icon && item.Index == reelIndex % _parameters.AnimationCount)?.Animation;
				if (abstractNode != null)
				{
					return abstractNode;
				}
			}
			return base.Icon(icon, animated, reelIndex);
		}
	}
}
