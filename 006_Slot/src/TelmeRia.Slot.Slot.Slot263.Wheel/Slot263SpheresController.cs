/*
 * Shows a sphere count on the wild_sphere scene node, found lazily on the first call, by posting a
 * state event named from the count, so 3 gives sphere_3.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot263.Wheel
{
	public class Slot263SpheresController : ISlot263SpheresController
	{
		private readonly Lazy<ControlNode> _spheres;

		public Slot263SpheresController(ISlotSceneProvider slotSceneProvider)
		{
			_spheres = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("wild_sphere"));
		}

		public void ShowSpheres(int count)
		{
			_spheres.Value.PostStateMachineEvent($"sphere_{count}");
		}
	}
}
