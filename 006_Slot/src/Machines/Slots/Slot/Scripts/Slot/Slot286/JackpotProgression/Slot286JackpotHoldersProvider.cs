/*
 * Resolves where fly icons live and how they are scaled. The 4x5 condition picks either the 4x5 or
 * the 6x5 base container and the matching scale. Destination letter nodes are found from the
 * icon's position in the jackpot icon lists.
 */
using System;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	public class Slot286JackpotHoldersProvider
	{
		private readonly ISlotSceneProvider _slotSceneProvider;
		private readonly Slot286JackpotProgressionConfig _progressionConfig;
		/// <summary>
		/// The pattern builds both container ids, "fly_holder_4x5" and "fly_holder_6x5".
		/// </summary>
		private const string StickyIconNode4X5Key = "fly_{0}";

		private readonly Lazy<ContainerNode> _stickyIconNode4X5;
		private readonly Lazy<ContainerNode> _stickyIconNode6X5;
		private readonly ICondition _condition4X5Types;

		public Slot286JackpotHoldersProvider(IConditionProvider conditionProvider, ISlotSceneProvider slotSceneProvider, Slot286JackpotProgressionConfig progressionConfig)
		{
			_slotSceneProvider = slotSceneProvider;
			_progressionConfig = progressionConfig;
			// Each container is looked up on first use and cached afterwards.
			_stickyIconNode4X5 = new Lazy<ContainerNode>(() => _slotSceneProvider.SlotScene.FindById<ContainerNode>
				(string.Format(StickyIconNode4X5Key, "holder_4x5")));
			_stickyIconNode6X5 = new Lazy<ContainerNode>(() => _slotSceneProvider.SlotScene.FindById<ContainerNode>
				(string.Format(StickyIconNode4X5Key, "holder_6x5")));
			// The condition is fetched once here but evaluated again on every call.
			_condition4X5Types = conditionProvider.GetCondition<ICondition>("IsOneOf4x5Types");
		}

		public AbstractNode GetDestinationHolder(int iconId)
		{
			// Flattens all jackpot icon lists in the dictionary's enumeration order. The icon's
			// position in that list is the letter index: with the defaults, icon 27 gives
			// "letter_4".
			var ids = _progressionConfig.FreeSpinsJackpots.SelectMany(i => i.Value).ToList();
			return _slotSceneProvider.SlotScene.FindById<AbstractNode>(_progressionConfig.JackpotProgressionItemsHolder)
				.FindById<AbstractNode>(string.Format(_progressionConfig.JackpotProgressionItem, ids.IndexOf(iconId)));
		}

		public ContainerNode GetBaseHolder()
		{
			// When the 4x5 condition is false, the 6x5 container is used.
			return !_condition4X5Types.IsSatisfied() ? _stickyIconNode6X5.Value : _stickyIconNode4X5.Value;
		}

		public Vector2D GetScaleFactor()
		{
			// 4x5 layouts keep scale 1, while others use ScaleIcon (0.6 by default) on both axes.
			return _condition4X5Types.IsSatisfied()
				? Vector2D.One
				: new Vector2D(_progressionConfig.ScaleIcon, _progressionConfig.ScaleIcon);
		}
	}
}
