/*
 * Fits the game's fixed-resolution resources to the device screen and positions scene nodes to
 * match. DetectCoordinateSystem must run before the centering methods, because it sets the screen
 * size, the screen and scene aspect ratios, and the lobby coordinate system they read. The scene
 * ratio is the closest entry in Screen.AspectRatio.All. Countdown polls a remaining-time source,
 * reports it at most once per throttling step, and then reports completion once.
 */
using Monosyne;
using Monosyne.Graphics;
using Slots.Common.DeviceInfo;
using Slots.Common.Screen;
using System;
using System.Linq;
using Monosyne.Scene.V3;
using XLog;

namespace Slots.Common.Utils {
	public class DeviceScreen {
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DeviceScreen));

		public DeviceScreen(int resWidth, int resHeight) {
			ResourcesSize = new Size(resWidth, resHeight);
			ResourcesRatio = (float) ResourcesSize.Width / (float) ResourcesSize.Height;
		}

		public Size ResourcesSize {get; private set;}
		public float ResourcesRatio {get; private set;}
		public float FixedResourcesRatio {get; private set;}

		public float LobbyCoordinateSystemRatio {get; private set;}
		public RectangleF LobbyCoordinateSystem {get; private set;}

		public Screen.AspectRatio SceneAspectRatio {get; private set;}
		public Size ScreenSize {get; private set;}
		public float ScreenAspectRatio {get; private set;}

		public AspectMode DetectAspectMode(Size screenSize) {
			// Longer side over shorter side, so portrait and landscape give the same ratio.
			float pureScreenAspectRatio = (float) Math.Max(screenSize.Width, screenSize.Height) / (float) Math.Min(screenSize.Width, screenSize.Height);
			Screen.AspectRatio sceneAspectRatio = DetectSceneAspectRatio(pureScreenAspectRatio);
			// Resize only when the screen ratio is within 5% of the nearest scene ratio; for
			// example, 2.0 against 1.8 gives 0.9, so the mode is Fit.
			return Math.Min(pureScreenAspectRatio, sceneAspectRatio.Ratio) / Math.Max(pureScreenAspectRatio, sceneAspectRatio.Ratio) > 0.95 ? AspectMode.Resize : AspectMode.Fit;
		}

		public RectangleF DetectCoordinateSystem(Size screenSize, ILantavexDeviceInfo deviceInfo, AspectMode aspectMode) {
			ScreenSize = DetectScreenSize(screenSize);
			if (aspectMode == AspectMode.Fit) {
				float deviceAspectRatio = (float) deviceInfo.ResourcesSize.Width / (float) deviceInfo.ResourcesSize.Height;
				// In Fit mode, the width follows the device resource ratio and is applied to the
				// height of the screen size as passed in.
				ScreenSize = new Size((int) (deviceAspectRatio * screenSize.Height), screenSize.Height);
			}

			Log.Info($"Screen size: {ScreenSize}");
			ScreenAspectRatio = (float) ScreenSize.Width / (float) ScreenSize.Height;
			Log.Info($"Calculated screen aspect ratio: {ScreenAspectRatio}");

			SceneAspectRatio = DetectSceneAspectRatio(ScreenAspectRatio);

			// The lobby keeps the resources height and widens to the screen ratio; for example,
			// resources of 1280x720 with a screen ratio of 2.0 give a 1440x720 rectangle.
			LobbyCoordinateSystem = new RectangleF(0, 0, (int) (ScreenAspectRatio * ResourcesSize.Height), ResourcesSize.Height);
			LobbyCoordinateSystemRatio = (float) LobbyCoordinateSystem.Width / LobbyCoordinateSystem.Height;
			// Because ResourcesRatio is Width/Height, this works out to the lobby ratio, up to
			// float rounding.
			FixedResourcesRatio = LobbyCoordinateSystemRatio / ResourcesRatio * ResourcesSize.Width / ResourcesSize.Height;

			return LobbyCoordinateSystem;
		}

		public Size DetectScreenSize(Size screenSize) {
			if (screenSize.Height > screenSize.Width) {
				screenSize = new Size(screenSize.Height, screenSize.Width);
			}

			return screenSize;
		}

		public Screen.AspectRatio DetectSceneAspectRatio(float screenAspectRatio) {
			var detectedAspectRatio = Screen.AspectRatio.Aspect16X9;
			// Only ratios closer than 1 can replace the default, and the strict less-than keeps
			// the earlier entry on ties.
			float smallestDifference = 1;

			foreach (Screen.AspectRatio aspectRatio in Screen.AspectRatio.All) {
				float difference = Math.Abs(aspectRatio.Ratio - screenAspectRatio);
				if (difference < smallestDifference) {
					detectedAspectRatio = aspectRatio;
					smallestDifference = difference;
				}
			}

			Log.Info($"Detected scene aspect type: {detectedAspectRatio.Type}");

			return detectedAspectRatio;
		}

		public void CenterPopupInLobby(ScreenManager screenManager, AbstractNode sceneObject, AbstractNode rootSceneObject, bool force = false) {
			sceneObject.TransformModel.Origin = new Vector2D(screenManager.Projection.Width * 0.5f, screenManager.Projection.Height * 0.5f);
			sceneObject.TransformModel.Position = sceneObject.TransformModel.Origin;

			// The root is re-centred unless the scene ratio is Aspect4X3 in landscape; force
			// overrides that exception.
			if ((SceneAspectRatio != Screen.AspectRatio.Aspect4X3 || screenManager.IsPortraitOrientation) || force) {
				rootSceneObject.TransformModel.Origin = new Vector2D(rootSceneObject.BoundingRect.Width * 0.5f, rootSceneObject.BoundingRect.Height * 0.5f);
				rootSceneObject.TransformModel.Position = new Vector2D(screenManager.Projection.Width * 0.5f, screenManager.Projection.Height * 0.5f);
			}

			if (ScreenAspectRatio > 1.5f) {
				// The first term is near 1, so this only ever shrinks the root, capping its scale
				// at about 1.
				float s = Math.Min(FixedResourcesRatio / LobbyCoordinateSystemRatio, rootSceneObject.TransformModel.Scale.Y);
				rootSceneObject.TransformModel.Scale = new Vector2D(s, s);
			}
		}

		public void CenterForPortrait(AbstractNode sceneObject) {
			// For example, a screen ratio of 2.0 scales the node to 0.5.
			float s = 1.0f / ScreenAspectRatio;
			sceneObject.TransformModel.Scale = new Vector2D(s, s);
		}

		public void CenterForPortraitAsLandscape(AbstractNode sceneObject) {
			sceneObject.TransformModel.Angle = 90;
		}

		public bool CenterByBounds(RectangleF projection, AbstractNode sceneObject, string boundsObjectName, bool doScale = true) {
			var boundsObject = sceneObject.FindById<AbstractNode>(boundsObjectName);

			// Returns false and moves nothing when the id is not found.
			if (boundsObject == null) {
				return false;
			}

			return CenterByBounds(projection, sceneObject, boundsObject, boundsObject.CalculateTransformModel, doScale);
		}

		private bool CenterByBounds(RectangleF projection, AbstractNode sceneObject, AbstractNode boundsObject, Func<Monosyne.Models.TransformModel> boundsTranformFunc, bool doScale = true) {
			var ratio = new Vector2D(projection.Width / boundsObject.BoundingRect.Width, projection.Height / boundsObject.BoundingRect.Height);
			// Uniform fit: a 1280x720 projection and 640x480 bounds give ratios of 2 and 1.5, so
			// the scale is 1.5 and the fit size is 960x720.
			var scale = doScale ? Math.Min(ratio.X, ratio.Y) : 1f;

			var fitSize = new SizeF(boundsObject.BoundingRect.Width * scale, boundsObject.BoundingRect.Height * scale);
			sceneObject.TransformModel.Scale = new Vector2D(scale, scale);

			// The centering margin, (320, 0) in that example, minus the bounds node's world
			// position, which is read only after the new scale is assigned.
			Vector2D offset = new Vector2D(projection.Width - fitSize.Width, projection.Height - fitSize.Height) * 0.5f - boundsTranformFunc().WorldTransform.Position;
			Vector2D newPosition = sceneObject.TransformModel.Position;
			// Offsets are rounded to whole units before being added to the current position.
			newPosition.X += (float)Math.Round(offset.X);
			newPosition.Y += (float)Math.Round(offset.Y);
			sceneObject.TransformModel.Position = newPosition;

			return true;
		}
	}

	public class Countdown {
		private readonly Func<TimeSpan> _getTime;
		private readonly Action<TimeSpan> _update;
		private readonly Action _completed;
		private long _prevTimeDelta;
		private bool _completedCalled;

		/// <summary>
		/// TimeSpan ticks are 100 ns, so the default step is one second.
		/// </summary>
		public long ThrottlingInterval { get; set; } = 10_000_000;

		public Countdown(Func<TimeSpan> getTime, Action<TimeSpan> update, Action completed = null) {
			_getTime = getTime;
			_update = update;
			_completed = completed;
		}

		public void Update() {
			var time = _getTime();
			var timeTicks = time.Ticks;
			// Any positive remaining time re-arms the completion callback.
			if (timeTicks > 0) {
				_completedCalled = false;
				// Ceiling of ticks over the step: 2.5 s (25,000,000 ticks) gives 3, so update
				// fires once as each whole step is crossed, not on every poll.
				var timeDelta = timeTicks / ThrottlingInterval + (timeTicks % ThrottlingInterval > 0 ? 1 : 0);
				if (timeDelta != _prevTimeDelta) {
					_prevTimeDelta = timeDelta;
					_update(time);
				}
			} else if (_completed != null && !_completedCalled) {
				_completedCalled = true;
				_completed();
			}
		}
	}
}
