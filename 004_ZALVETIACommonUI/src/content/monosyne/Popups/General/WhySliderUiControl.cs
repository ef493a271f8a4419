/*
 * Loads the sceneWhySlider scene as a UI control and finds its WhySlider widget along with the
 * pairs of text lines for the benefits, gifts, safe, synced and friends sections. It adds no
 * behavior beyond these lookups. The root widget is exposed through RootSlider so other code can
 * handle the slider as a whole.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;


namespace ZALVETIA.Common.UserInterface.Popups
{
	[Slots.Common.Scene.Resources.SceneResourceAttribute(@"Popups/General/sceneWhySlider.object")]
	public class WhySliderUiControl : UiControl
	{
		protected WidgetNode _whySlider;
		protected BitmapTextNode _benefitsLine0;
		protected BitmapTextNode _benefitsLine1;
		protected BitmapTextNode _giftsLine0;
		protected BitmapTextNode _giftsLine1;
		protected BitmapTextNode _safeLine0;
		protected BitmapTextNode _safeLine1;
		protected BitmapTextNode _syncedLine0;
		protected BitmapTextNode _syncedLine1;
		protected BitmapTextNode _friendsLine0;
		protected BitmapTextNode _friendsLine1;
		protected ControlNode _popup_bounds;

		/// <summary>
		/// Returns null until InitializeComponents has run, because _whySlider is assigned only
		/// there.
		/// </summary>
		public AbstractNode RootSlider => _whySlider;

		public WhySliderUiControl(AbstractNode node)
			: base(node)
		{
		}

		protected override void InitializeComponents()
		{
			_whySlider = _sceneObject.FindById<WidgetNode>("WhySlider");
			// Every lookup is relative to the WhySlider widget, so the text nodes must be its
			// descendants in the scene.
			_benefitsLine0 = _whySlider.FindById<BitmapTextNode>("BenefitsLine0");
			_benefitsLine1 = _whySlider.FindById<BitmapTextNode>("BenefitsLine1");
			_giftsLine0 = _whySlider.FindById<BitmapTextNode>("GiftsLine0");
			_giftsLine1 = _whySlider.FindById<BitmapTextNode>("GiftsLine1");
			_safeLine0 = _whySlider.FindById<BitmapTextNode>("SafeLine0");
			_safeLine1 = _whySlider.FindById<BitmapTextNode>("SafeLine1");
			_syncedLine0 = _whySlider.FindById<BitmapTextNode>("SyncedLine0");
			_syncedLine1 = _whySlider.FindById<BitmapTextNode>("SyncedLine1");
			_friendsLine0 = _whySlider.FindById<BitmapTextNode>("FriendsLine0");
			_friendsLine1 = _whySlider.FindById<BitmapTextNode>("FriendsLine1");
			_popup_bounds = _whySlider.FindById<ControlNode>("popup_bounds");
			base.InitializeComponents();
		}
	}
}
