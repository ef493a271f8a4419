/*
 * Reel-geometry and scene helpers for Slot210. It turns a reel and row into a position, builds
 * IconsInfo entries, posts state-machine events to sound nodes and icons, and writes the free-spin
 * count into two text nodes. PositionOnReel relies on Initialize having already filled the
 * half-symbol Y offsets.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine.ReelsSceneObjects;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot210
{
	public class Slot210Helper : Components.SlotComponent, ISlot210Helper
	{
		/// <summary>
		/// Per-reel vertical offset. Only reels 1 and 3 get half a symbol height; reels 0, 2 and 4
		/// stay 0.
		/// </summary>
		private readonly float[] _reelYOffset = new float[5];

		public override void Initialize()
		{
			base.Initialize();
			float offset = MachineEnvironment.ReelEngine.ReelConfig.SymbolSize.Y / 2;
			_reelYOffset[1] = offset;
			_reelYOffset[3] = offset;
		}

		public void PlaySound(string soundName)
		{
			ControlNode sound = MachineEnvironment.SlotScene.BfSearch<ControlNode>(soundName);
			// Posts "default" before "play", resetting the sound node's state machine before
			// starting it.
			sound.PostStateMachineEvent("default");
			sound.PostStateMachineEvent("play");
		}

		/// <summary>
		/// X is the symbol width times the reel index. Y is the symbol height times the row plus
		/// that reel's offset. With 100x80 symbols, reel 1, row 0 gives (100, 40).
		/// </summary>
		public Vector2D PositionOnReel(int reelIndex, int lineIndex)
		{
			return new Vector2D(MachineEnvironment.ReelEngine.ReelConfig.SymbolSize.X * reelIndex,
				MachineEnvironment.ReelEngine.ReelConfig.SymbolSize.Y * lineIndex + _reelYOffset[reelIndex]);
		}

		public IconsInfo GetIconInfo(int reel, int line, int iconId)
		{
			AbstractNode icon = MachineEnvironment.ReelEngine.IconModel.Icon(iconId, true, 0);
			return new IconsInfo
			{
				Icon = icon,
				Id = iconId,
				Position = PositionOnReel(reel, line)
			};
		}

		/// <summary>
		/// The event goes to the first child of the model icon, cast to ControlNode.
		/// </summary>
		public void PostIconEvent(int iconId, string eventId)
		{
			(MachineEnvironment.ReelEngine.IconModel.Icon(iconId, true, 0).Children[0] as ControlNode)
				.PostStateMachineEvent(eventId);
		}

		/// <summary>
		/// Uses the first prize of paytable entry FreeSpinsPaytableId as the count, falling back to
		/// DefaultFreeSpinsCount, and writes the same value into both text nodes.
		/// </summary>
		public static void UpdateFreeSpinsCount(AbstractNode scene,
			IReadOnlyDictionary<int, PayTableItem> paytable)
		{
			int freeSpinsCount = Slot210Constants.DefaultFreeSpinsCount;
			if (paytable.ContainsKey(Slot210Constants.FreeSpinsPaytableId))
			{
				freeSpinsCount = (int)paytable[Slot210Constants.FreeSpinsPaytableId].Prizes[0];
			}

			scene.FindById<AbstractTextRendererNode>("spinsWin_text_sticky").TextRenderer.Text =
				freeSpinsCount.ToString();
			scene.FindById<AbstractTextRendererNode>("spinsWin_text_random").TextRenderer.Text =
				freeSpinsCount.ToString();
		}
	}
}
