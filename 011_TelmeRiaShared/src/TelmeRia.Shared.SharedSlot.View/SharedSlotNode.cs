/*
 * Scene node that renders and advances the shared slot's SDK container inside the host scene
 * graph. Each draw takes the renderer state for the current render context and forces its
 * overrides to the configured viewport scale. It serialises that state to JSON for the SDK's
 * DrawContainer, hands the same state back to the provider's PostRender, then draws its own
 * children. Each update passes the frame's elapsed milliseconds to the SDK before the base update
 * runs.
 */
using TelmeRia.Shared.SharedSlot.Environment;
using TelmeRia.Shared.SharedSlot.Sdk;
using Monosyne;
using Monosyne.Graphics;
using Monosyne.Models;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json;
using Slots.Common;

namespace TelmeRia.Shared.SharedSlot.View
{
	public class SharedSlotNode : WidgetNode
	{
		private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
		private readonly IShareableRendererStateProvider _rendererStateProvider;
		private readonly SharedSlotOptionsProvider _optionsProvider;

		public SharedSlotNode(
			SharedSlotSdkWrapper sharedSlotSdkWrapper, 
			SharedSlotOptionsProvider optionsProvider, 
			IShareableRendererStateProvider rendererStateProvider, 
			Game game, 
			int capacity = 0) : base(game, capacity)
		{
			Id = nameof(SharedSlotNode);
			_sharedSlotSdkWrapper = sharedSlotSdkWrapper;
			_rendererStateProvider = rendererStateProvider;
			_optionsProvider = optionsProvider;
		}

		public override void Draw(RenderContext renderContext)
		{
			var renderState = _rendererStateProvider.GetRendererState(renderContext);
			// The whole overrides object is replaced each frame, so any overrides the provider set
			// are discarded and only the viewport scale from the options is sent.
			renderState.overrides = new Overrides()
			{
				viewportScale = new ViewportScale(_optionsProvider.ViewPortScale.X, _optionsProvider.ViewPortScale.Y)
			};

			// The SDK receives the state as a JSON string produced by Newtonsoft.Json, not as an
			// object.
			var serializedState = JsonConvert.SerializeObject(renderState);
			_sharedSlotSdkWrapper.DrawContainer(serializedState);
			// PostRender receives the same state instance that was serialised, including the
			// overrides set above.
			_rendererStateProvider.PostRender(renderContext, renderState);
			
			// Children are drawn after the container call.
			base.Draw(renderContext);
		}

		public override void Update(GameTime time, TransformModel transformModel, params AbstractModel[] customModels)
		{
			// This is the elapsed time of the current frame, as a double in milliseconds.
			_sharedSlotSdkWrapper.UpdateContainer(time.ElapsedTime.TotalMilliseconds);
			
			base.Update(time, transformModel, customModels);
		}
	}
}
