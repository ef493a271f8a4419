/*
 * Holds the game, slot and sound scene root nodes that are passed in at construction, for
 * read-only access.
 */
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Scene
{
	public class SlotSceneProvider : ISlotSceneProvider
	{
		public SlotSceneProvider(ContainerNode gameScene, ContainerNode slotScene, ContainerNode soundScene)
		{
			GameScene = gameScene;
			SlotScene = slotScene;
			SoundScene = soundScene;
		}

		public ContainerNode SlotScene { get; }
		public ContainerNode GameScene { get; }
		public ContainerNode SoundScene { get; }
	}
}
