/*
 * Gives scene positions of the icon holder nodes. The holders are found by name pattern under the
 * "slot" container the first time one is asked for. After that they are cached and read by index.
 */
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot355.Features
{
	public class Slot355IconsHolderPositionProvider
	{
		private readonly ISlotSceneProvider _slotSceneProvider;
		private readonly IResourceNameConvention _resourceNameConvention;
		private readonly System.Lazy<List<ContainerNode>> _iconHolders;

		private readonly string HolderRoot = "slot";

		public Slot355IconsHolderPositionProvider(ISlotSceneProvider slotSceneProvider, IResourceNameConvention resourceNameConvention)
		{
			_slotSceneProvider = slotSceneProvider;
			_resourceNameConvention = resourceNameConvention;
			// Deferring the search until first use means the slot scene only has to exist when
			// GetHolderPosition is first called. The resulting list is then kept for this
			// instance's lifetime.
			_iconHolders = new System.Lazy<List<ContainerNode>>(LoadHolders);
		}

		private List<ContainerNode> LoadHolders()
		{
			return _slotSceneProvider.SlotScene.FindById<ContainerNode>(HolderRoot)
									 .FindAllByPattern<ContainerNode>(_resourceNameConvention.IconsHolderName);
		}

		public Vector2D GetHolderPosition(int position)
		{
			// The position is an index into the holder list in the order the pattern search
			// returned them. A value outside that range throws.
			return _iconHolders.Value[position].TransformModel.Position;
		}
	}
}
