/*
 * Shows a user message as a single web image scaled to fit the screen. Invisible tap areas over
 * the image carry its actions, and a small close area sits at its top-right corner. LoadAsync must
 * run before the popup is shown: it loads the image, sizes and centres it, then adds the close
 * button, the CTA areas, optional dynamic labels and an optional expiration countdown, and returns
 * false if the image could not be had. Each way out goes through OnClose or Close, which raise
 * Closed with an InAppResult saying whether an action was taken and which one, and then close the
 * popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.InApp;
using ZALVETIA.Common.UI.UserInterface.Popups.InApp.Config;
using Core;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Models;
using Slots.Common.RemoteResource.Assets;
using Slots.Common.RemoteResource.Assets.Model;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Timer;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UserInterface.Popups.InApp {
	public class ImageInAppPopup<T> : PopupV3<T>, IInAppPopup<T> {
       
        /// <summary>
        /// When true, tapping the close area counts as accepting action 0, and Close reports the
        /// popup as accepted.
        /// </summary>
        private readonly bool _alwaysAcceptAction;

	    /// <summary>
	    /// Fraction of the scaled image's width and height that the close tap area takes; 0.2 of a
	    /// 940x470 image gives 188x94.
	    /// </summary>
	    private const float CloseButtonSize = 0.2f;

	    private readonly RenderStatesNode        _scene;
        private readonly UserMessage              _message;
        private readonly WebImageLoader          _webImageLoader;
        private readonly ScreenManager           _screenManager;
        private readonly IInAppMultiCtaConfigProvider   _multiCtaProvider;
        private readonly bool                    _fullScreen;
        private readonly IUiControlFactory       _uiControlFactory;
        private readonly IRemoteAssetsCommander  _remoteAssetsCommander;
	    private readonly bool                    _dynamicLabelsAvailable;

        /// <summary>
        /// Left and top offsets of the centred image on the projection; label coordinates are given
        /// relative to this corner.
        /// </summary>
        private float _bgHorizStartPoint;
        private float _bgVerticalStartPoint;
        /// <summary>
        /// Screen rectangle of the image, used to reject labels that would stick out of it.
        /// </summary>
        private Rectangle _bgContainer;

        private CountdownWrapper _expirationCountdown;

	    public bool StopGameSounds => false;

        public float FadeOut => 0.35f;

        /// <summary>
        /// Starts with an empty handler, so raising it works even with no subscriber.
        /// </summary>
        public event Action<InAppResult<T>> Closed = a => { };

        public ImageInAppPopup(
            Game game, 
            UserMessage message, 
            WebImageLoader webImageLoader, 
            bool fullScreen, 
            ScreenManager screenManager,
            IInAppMultiCtaConfigProvider multiCtaProvider, 
            IUiControlFactory uiControlFactory, 
            IRemoteAssetsCommander remoteAssetsCommander,
            bool dynamicLabelsAvailable,
            bool alwaysAcceptAction = false
        )
            : base(new RenderStatesNode(game)) {

            _message                 = message;
            _alwaysAcceptAction      = alwaysAcceptAction;
            _webImageLoader          = webImageLoader;
            _fullScreen              = fullScreen;
            _screenManager           = screenManager;
            _multiCtaProvider        = multiCtaProvider;
            _uiControlFactory        = uiControlFactory;
            _remoteAssetsCommander   = remoteAssetsCommander;
            _dynamicLabelsAvailable  = dynamicLabelsAvailable;

            // Holds the image, labels and timer; it spans the whole projection so its render
            // states apply to all of them.
            _scene = new RenderStatesNode(Game) {
                BoundingRect = Game.RenderContext.DeviceContext.ProjectionState.Description.Planes.ToRectangle(),
                Id = "InApp"
            };

			this.AddChild(_scene);
        }

		public async Task<bool> LoadAsync(CancellationToken cancellation = default(CancellationToken)) {

			WebImageNode sprite;

			try {
			    var spriteSheet = await _webImageLoader.LoadAsSpriteFrameSheet(_message.Url, cancellation, false);

			    sprite = new WebImageNode(Game, _webImageLoader, true) {
			        SpriteFrameSheetReference = spriteSheet
			    };

                _scene.AddChild(sprite);
			}
			catch (AppException) {
				// A failed download ends loading with false; other exception types pass to the
				// caller.
				return false;
			}

            // Cancellation is only checked once the download has finished, so by then the image is
            // already in the scene.
            if (cancellation.IsCancellationRequested) return false;

            var spriteSpt = sprite.SpriteFrameSheetReference;

            if (spriteSpt == null) return false;

		    // The blend state is chosen to match the texture: premultiplied textures use the alpha
		    // blend, others the non-premultiplied one.
		    _scene.RenderStates.BlendState = spriteSpt.Texture.PremultipliedAlpha ? 
                _scene.RenderSupport.BlendStatesManager.AlphaBlend : 
                _scene.RenderSupport.BlendStatesManager.NonPremultAlphaBlend;

		    var bgSize = CalculateOptimalSpriteSize(new Size(spriteSpt.Texture.Width, spriteSpt.Texture.Height));
		    var planes = Game.RenderContext.DeviceContext.ProjectionState.Description.Planes;

		    // The popup's own transform pivots around the projection's centre.
		    TransformModel.Origin    = new Vector2D(planes.Width * 0.5f, planes.Height * 0.5f);
		    TransformModel.Position  = TransformModel.Origin;

            sprite.SpriteReferenceNode.SpriteRenderer.Size = bgSize; 

		   // Centres the image: with a 1000-wide projection and a 940-wide image, the left edge
		   // sits at 30.
		   _bgHorizStartPoint    = (planes.Width - sprite.SpriteReferenceNode.SpriteRenderer.Size.Width) / 2f;
		   _bgVerticalStartPoint = (planes.Height - sprite.SpriteReferenceNode.SpriteRenderer.Size.Height) / 2f;

		    sprite.TransformModel.Position = new Vector2D(_bgHorizStartPoint, _bgVerticalStartPoint);
            _bgContainer = new Rectangle(sprite.TransformModel.Position, sprite.SpriteReferenceNode.SpriteRenderer.Size);

		    var closeButton = new ButtonNode(Game) {
		        TouchableArea = new Rectangle(0, 0,  (int) (sprite.SpriteReferenceNode.SpriteRenderer.Size.Width * CloseButtonSize), (int) (sprite.SpriteReferenceNode.SpriteRenderer.Size.Height * CloseButtonSize)),
		        Disabled = false,
                Id = "CloseBtn"
            };

		    closeButton.TouchEvent += (o, touch) => {
		        if (touch is TapEvent) {
		            touch.Accept();
		            // -1 marks a plain dismissal, which OnClose reports as not accepted.
		            OnClose(_alwaysAcceptAction ? 0 : -1);
		        }
		    };
            
            // Top-right corner of the image: x is the image's right edge minus the button's width,
            // y is the image's top.
            closeButton.TransformModel.Position = sprite.TransformModel.Position + new Vector2D(sprite.SpriteReferenceNode.SpriteRenderer.Size.Width - closeButton.TouchableArea.Width, 0);
            this.AddChild(closeButton);

            // The CTA areas are added after the close button, and the close button's draw order is
            // taken from their count.
            closeButton.DrawOrder = await GenerateCtaAreasAsync(sprite);

		    // Labels need the feature switched on, the DynamicInApp assets on the device and at
		    // least one label in the message; a null label list counts as none.
		    if (_dynamicLabelsAvailable && _remoteAssetsCommander.IsDownloaded(RemoteAssetsType.DynamicInApp) && _message.Data.Labels?.Count > 0) {
		        await AddLabelsAsync();
		    }

		    // The countdown is anchored at the image's top-right corner.
		    if (_message.Data.IsTimerEnabled) {
		        var expirationTimerV1 = sprite.TransformModel.Position + new Vector2D(sprite.SpriteReferenceNode.SpriteRenderer.Size.Width, 0f);
                await AddExpirationTimer(expirationTimerV1);
		    }

			return true;
		}

        private async Task<int> GenerateCtaAreasAsync(WebImageNode sprite) {

            // The layout is picked by the number of actions, or by 1 when the message has no data.
            var multiCtaConfig = await _multiCtaProvider.GetMultiCtaLayoutAsync(_message.Data?.Actions.Count ?? 1);
            var spriteSize = sprite.SpriteReferenceNode.SpriteRenderer.Size;

            // Each layout gives X, Y, Width and Height as fractions of the image size; for a
            // 940x470 image, X 0.25, Y 0.8, Width 0.5 and Height 0.15 give a 470x70 area placed
            // 235 right and 376 down from the image's corner.
            multiCtaConfig.Layouts.ForEach((l, index) => {
                var area = new ButtonNode(Game){
                    TouchableArea = new Rectangle(0, 0, (int) (spriteSize.Width * l.Width), (int) (spriteSize.Height * l.Height)),
                    Disabled = false,
                    Id = "CtaArea"
                };

                area.TransformModel.Position = sprite.TransformModel.Position + new Vector2D(spriteSize.Width * l.X, spriteSize.Height * l.Y);

                area.TouchEvent += (o, touch) => {
                    if (touch is TapEvent) {
                        touch.Accept();
                        // The layout's position in the list is the action index reported in the
                        // result.
                        OnClose(index);
                    }
                };

                AddChild(area);
            });

            return multiCtaConfig.Layouts.Count;
        }

        /// <summary>
        /// Scales the image to fill as much as it can of a box that is 94% of each screen side, or
        /// the whole screen in full screen, keeping its aspect ratio; the side that overshoots most
        /// sets the factor. For a 1000x600 projection the box is 940x564, and a 2000x1000 image
        /// gives ratios 2.13 and 1.77, so both sides are divided by 2.13, giving 940x470. Smaller
        /// images are scaled up the same way.
        /// </summary>
        private Size CalculateOptimalSpriteSize(Size size) {

		    var ratio           = _fullScreen ? 1f : 0.94f;
            var screenWidth     = _screenManager.Projection.Width * ratio;
            var screenHeight    = _screenManager.Projection.Height * ratio;
		    var aspectRatioW    = size.Width / screenWidth;
		    var aspectRatioH    = size.Height / screenHeight;

		    if (aspectRatioW > aspectRatioH) {
		        return new Size((int) (size.Width / aspectRatioW), (int) (size.Height / aspectRatioW));
		    }

		    return new Size((int) (size.Width / aspectRatioH), (int) (size.Height / aspectRatioH));
		}

		private async Task AddLabelsAsync() {

		    foreach (var label in _message.Data.Labels) {

                InAppLabelAlign align;
                DynamicLabelStyle style;

                // A value that doesn't parse leaves the enum's zero value, so an unknown align or
                // style still yields a label.
                Enum.TryParse(label.Align, out align);
                Enum.TryParse(label.Style, out style);

                // The style's number selects the label variant that the factory creates.
                var node = await _uiControlFactory.CreateAndInitializeAsync<DynamicInAppLabel>((int) style);
		        // Label coordinates are relative to the image's top-left corner.
		        var position = new Vector2D(label.Coordinates[0] + _bgHorizStartPoint, label.Coordinates[1] + _bgVerticalStartPoint);

		        node.SetText(label.Text);
		        node.SetPosition(position, align);

		        // Only labels whose top-left and bottom-right corners both fall inside the image
		        // are shown; the rest are disposed rather than left unattached.
		        if (ValidCoordinatesRectangle(node.Position)) {
		            node.TryShowLabel(align);
		            _scene.AddChild(node);
		        }
                else {
		            node.Dispose();
		        }
		    }
        }

	    private async Task AddExpirationTimer(Vector2D position) {

	        // Without the DynamicInApp assets there is no timer label to create, so the popup
	        // shows no countdown.
	        if (!_remoteAssetsCommander.IsDownloaded(RemoteAssetsType.DynamicInApp)) {
	            return;
	        }
            
	        var node = await _uiControlFactory.CreateAndInitializeAsync<DynamicInAppLabel>((int) DynamicLabelStyle.timer);

	        var textNode = node;
            // Shows zero until the countdown's first update.
            textNode.SetText(TimeSpan.Zero.ToTimeWithTotalDaysAndHoursString());
            textNode.SetPosition(position, InAppLabelAlign.TopRight);
            textNode.TryShowLabel(InAppLabelAlign.TopRight);
        
            // The popup's frame pulse drives the countdown toward the message's expiration, and
            // each update rewrites the text; it is kept in a field so Dispose can stop it.
            _expirationCountdown = new CountdownWrapper(FramePulse);
            _expirationCountdown.Initialize(x => textNode.SetText(x.ToTimeWithTotalDaysAndHoursString()), _message.Expiration);
            _scene.AddChild(node);
        }

        public override void Close() {
            // Closing from outside reports index 0 with default data, and counts as accepted only
            // when _alwaysAcceptAction is set.
            Closed?.Invoke(new InAppResult<T>(_alwaysAcceptAction, default(T), 0));
            base.Close();
        }

        /// <summary>
        /// Checking two opposite corners is enough for an axis-aligned rectangle.
        /// </summary>
        private bool ValidCoordinatesRectangle(Rectangle area) => 
            _bgContainer.Contains(area.X, area.Y)  && 
            _bgContainer.Contains(area.X + area.Width, area.Y + area.Height);

        /// <summary>
        /// Any index of 0 or more counts as an accepted action. It calls base.Close rather than
        /// Close, because the override would raise Closed a second time.
        /// </summary>
        protected virtual void OnClose(int ctaIndex) {
            SoundManager.PlayButtonClick();
            Closed?.Invoke(new InAppResult<T>(ctaIndex >= 0, GetResult(ctaIndex), ctaIndex));
            base.Close();
        }

        /// <summary>
        /// Subclasses supply the data that goes with an action; by default there is none.
        /// </summary>
        protected virtual T GetResult(int ctaIndex) => default(T);

        protected override void Dispose(bool disposing) {
            _expirationCountdown?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The result of popups that carry no data: action index 0 and Unit as data.
    /// </summary>
    public class InAppResult : InAppResult<Unit> {
        public InAppResult(bool isActionAccepted): base(isActionAccepted, Unit.Nothing, 0) { }
    }

    public class InAppResult<T> {
        public InAppResult(bool isActionAccepted, T data, int actionIndex = 0) {
            IsActionAccepted    = isActionAccepted;
            ActionIndex         = actionIndex;
            Data                = data;
        }

        public bool IsActionAccepted { get; }
        public int ActionIndex { get; }
        public T Data { get; }
        
    }
}
