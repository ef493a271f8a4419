/*
 * Shows a popup whose connect button closes it with the ConnectToSocial result, and whose Slider
 * widget hosts a separately built slider control inside a scroll area. InitializeComponents
 * resolves the nodes and OnInitialize hooks up sound and the click handler. PostInitialize then
 * moves the slider control into place. Dispose undoes the sound subscription and disposes the
 * slider control, which the popup owns once it has been handed over.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using ZALVETIA.Common.UI.UserInterface.Popups;


namespace ZALVETIA.Common.UserInterface.Popups
{
	[Slots.Common.Scene.Resources.SceneResourceAttribute(@"Popups/General/sceneWhy.object")]
	public class WhyPopup : PopupV3Layout<WhyPopupResult>
	{
		private WhySliderUiControl _sliderUiControl;
		private readonly SoundManager _soundManager;
		protected Monosyne.Scene.V3.ControlNode _why;
		protected BitmapTextNode _titleText;
		protected ButtonNode _fConnectBtn;
		protected WidgetNode _slider;
		protected ButtonNode _closeBtn;
		protected ControlNode _popup_bounds;
		protected BitmapTextNode _btnName;
		protected BitmapTextNode _ftext;
		protected BitmapTextNode _bonus;
		
		public WhyPopup(ContainerNode node, SoundManager soundManager)
			: base(node)
		{
			_soundManager = soundManager;
		}
		
		protected override void OnInitialize ()
		{
			base.OnInitialize();
			_soundManager.Subscribe(_fConnectBtn);
			_fConnectBtn.Clicked += ConnectBtnOnClicked;
		}

		/// <summary>
		/// Must follow initialization, because it reads _slider. It must also run before Dispose,
		/// which disposes _sliderUiControl.
		/// </summary>
		public void PostInitialize(WhySliderUiControl sliderUiControl)
		{
			_sliderUiControl = sliderUiControl;
			// The width comes from the slider control's bounds. The touch area and viewport take
			// the Slider widget's touchable width and height.
			var scrollArea = new ScrollAreaNode(Game, new Size(_sliderUiControl.BoundingRect.Width, 0))
			{
				TouchableArea = new Rectangle(0, 0, _slider.TouchableArea.Width, _slider.TouchableArea.Height),
				ViewportSize = new Size(_slider.TouchableArea.Width, 0)
			};
			((ContainerNode)_sliderUiControl.RootSlider.Parent).RemoveChild(_sliderUiControl.RootSlider, ComponentRemoveMode.TakeCareOfChildren);
			// The root is detached from its previous parent, in TakeCareOfChildren mode, before it
			// is added as scroll content.
			scrollArea.AddContent(_sliderUiControl.RootSlider);
			scrollArea.Initialize();
			
			_slider.AddChild(scrollArea);
		}

		private void ConnectBtnOnClicked()
		{
			Close(WhyPopupResult.ConnectToSocial);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Mirrors the Subscribe call in OnInitialize.
				_soundManager.Unsubscribe(_fConnectBtn);
				_sliderUiControl.Dispose();
			}

			base.Dispose(disposing);
		}

		public void FConnectBtn_Up()
		{
			_fConnectBtn.StateMachine.SendEvent(States.Up);
		}

		public void FConnectBtn_Up2()
		{
			_fConnectBtn.StateMachine.SendEvent(States.Up2);
		}

		public void CloseBtn_Up()
		{
			_closeBtn.StateMachine.SendEvent(States.Up);
		}

		protected override void InitializeComponents()
		{
			_why = _sceneObject.FindById<ControlNode>("Why");
			_titleText = _why.FindById<BitmapTextNode>("TitleText");
			_fConnectBtn = _why.FindById<ButtonNode>("FConnectBtn");
			_slider = _why.FindById<WidgetNode>("Slider");
			_closeBtn = _why.FindById<ButtonNode>("CloseBtn");
			_popup_bounds = _why.FindById<ControlNode>("popup_bounds");
			// These three text nodes live under the connect button, not directly under Why.
			_btnName = _fConnectBtn.FindById<BitmapTextNode>("BtnName");
			_ftext = _fConnectBtn.FindById<BitmapTextNode>("Ftext");
			_bonus = _fConnectBtn.FindById<BitmapTextNode>("bonus");

			base.InitializeComponents();
		}

		public static class States
		{
			public const string Up = "up";
			public const string Up2 = "up2";
		}

	}
}
