/*
 * Plays a landing sound when a reel stops and the current spin response shows icon 12 on that
 * reel. It listens to the reel engine's stop event from Initialize until Unsubscribe. The sound
 * node is looked up lazily on first use.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System;
	using System.Linq;
	using Monosyne.Scene.V3;
	using TelmeRia.Core;
	using TelmeRia.Core.Sounds;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Slot.Scene;
	using TelmeRia.Slot.Components;
	using TelmeRia.Shared;

	public class Slot364ScatterLandingSoundComponent : SlotComponent
	{
		private const int IconId = 12;

		private readonly IReelEngine _engine;
		
		private readonly IResponseProvider<SpinResponse> _response;

		private readonly Lazy<SoundPlayerNode> _iconSound;

		public Slot364ScatterLandingSoundComponent(
			IResponseProvider<SpinResponse> response,
			IReelEngine engine,
			ISlotSceneProvider slotSceneProvider)
		{
			_response = response;
			_engine = engine;
			_iconSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<AbstractNode>("landing_sound").ExtractSound());
		}

		public override void Initialize()
		{
			base.Initialize();
			_engine.ReelStoped += this.OnReelStoped;
		}

		public override void Unsubscribe()
		{
			_engine.ReelStoped -= this.OnReelStoped;
			base.Unsubscribe();
		}

		private void OnReelStoped(int reel)
		{
			var response = _response.Current;
			// FindIcons gives the positions of icon 12, and only a hit on the stopped reel
			// continues. Example: the icon sits only on reel 2, so the stop of reel 0 returns
			// here.
			if (!response.FindIcons(IconId).Any(index => index.Reel == reel))
			{
				return;
			}

			// The first access runs the scene lookup, and later stops reuse that cached result,
			// even when it is null.
			var animationSource = _iconSound.Value;
			if (animationSource == null)
			{
				return;
			}

			Utils.PlaySound(animationSource);
		}
	}
}
