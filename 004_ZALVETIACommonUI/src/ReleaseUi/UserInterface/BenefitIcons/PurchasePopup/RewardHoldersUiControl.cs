/*
 * Defines four reward holder controls, each binding one scene object and implementing
 * IIconPocketStates. Callers place an icon into the linear layout group, fill in text, then pick a
 * regular or pocket look through the interface; each of those calls sends one event to the
 * contentStates state machine. In every holder, lookups start from contentStates, so it is
 * resolved first and the child nodes are found inside it.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.RewardsCommon;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.PurchasePopup
{
	[SceneResource("UnifiedBenefitIcons/BigRewardHolders/rewardWithDurationHolder.object", AsyncStates.None)]
	[NotUniquePerMoment(3)]
	public class RewardWithDurationIconHolder : LayoutElementUiControl, IIconPocketStates
	{
		public static class States
		{
			public const string Regular = "regular";
			public const string Pocket = "pocket";
		}
		protected ControlNode _contentStates;
		protected LinearLayoutGroupNode _iconHolder;
		protected MultilineBitmapTextNode _value;
		protected MultilineBitmapTextNode _rewardName;
		public RewardWithDurationIconHolder(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}
		public void SetIcon(LayoutElementUiControlBase layout)
		{
			// Adds the given layout element as a child of the icon layout group, so the group lays
			// it out.
			_iconHolder.AddLayoutElementAsChild(layout);
		}
		public void SetValue(string value)
		{
			// Upper-cases the text before it goes into the multiline renderer; a null value stays
			// null and is not turned into an empty string.
			_value.TextBlockRenderer.Text = value?.ToUpper();
		}
		public void SetName(string name)
		{
			_rewardName.TextBlockRenderer.Text = name?.ToUpper();
		}
		public void SetPocketState() => ContentStates_Pocket();
		public void SetRegularState() => ContentStates_Regular();
		/// <summary>
		/// Both the direct state method and the interface's SetRegularState send "regular", so
		/// either may be called.
		/// </summary>
		public void ContentStates_Regular()
		{
			_contentStates.StateMachine.SendEvent("regular");
		}
		public void ContentStates_Pocket()
		{
			_contentStates.StateMachine.SendEvent("pocket");
		}
		protected override void InitializeComponents()
		{
			_contentStates = _sceneObject.FindById<ControlNode>("contentStates");
			_iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
			_value = _contentStates.FindById<MultilineBitmapTextNode>("value");
			_rewardName = _contentStates.FindById<MultilineBitmapTextNode>("rewardName");
			base.InitializeComponents();
		}
	}
	/// <summary>
	/// Differs from the duration holder in that its value is a single-line text node and its colour
	/// can be changed.
	/// </summary>
	[SceneResource("UnifiedBenefitIcons/BigRewardHolders/rewardWithValueHolder.object", AsyncStates.None)]
	public class RewardWithValueIconHolder : LayoutElementUiControl, IIconPocketStates
	{
		public static class States
		{
			public const string Regular = "regular";
			public const string Pocket = "pocket";
		}
		protected ControlNode _contentStates;
		protected LinearLayoutGroupNode _iconHolder;
		protected MultilineBitmapTextNode _rewardName;
		protected BitmapTextNode _value;
		public RewardWithValueIconHolder(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}
		public void SetIcon(LayoutElementUiControlBase layout)
		{
			_iconHolder.AddLayoutElementAsChild(layout);
		}
		public void SetValue(string value)
		{
			// Uses the single-line renderer, because value here is a BitmapTextNode, not a
			// multiline node.
			_value.TextLineRenderer.Text = value?.ToUpper();
		}
		public void SetValueColor(Color color)
		{
			// Tints the value node through its transform model.
			_value.TransformModel.Color = color;
		}
		public void SetName(string name)
		{
			_rewardName.TextBlockRenderer.Text = name?.ToUpper();
		}
		public void SetPocketState() => ContentStates_Pocket();
		public void SetRegularState() => ContentStates_Regular();
		public void ContentStates_Regular()
		{
			_contentStates.StateMachine.SendEvent("regular");
		}
		public void ContentStates_Pocket()
		{
			_contentStates.StateMachine.SendEvent("pocket");
		}
		protected override void InitializeComponents()
		{
			_contentStates = _sceneObject.FindById<ControlNode>("contentStates");
			_iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
			_rewardName = _contentStates.FindById<MultilineBitmapTextNode>("rewardName");
			_value = _contentStates.FindById<BitmapTextNode>("value");
			base.InitializeComponents();
		}
	}
	[SceneResource("UnifiedBenefitIcons/PurchasePopupHolders/purchasedItemScapesBoxHolder.object", AsyncStates.None)]
	public class ScapesBoxPurchaseIconHolderUiControl : LayoutElementUiControl, IIconPocketStates
	{
		public static class States
		{
			public const string Regular = "regular";
			/// <summary>
			/// This holder's scene uses the state name "pocked", so its interface pocket call maps
			/// to ContentStates_Pocked and sends that exact string.
			/// </summary>
			public const string Pocked = "pocked";
		}
		protected ControlNode _contentStates;
		protected LinearLayoutGroupNode _iconHolder;
		protected MultilineBitmapTextNode _name;
		protected BitmapTextNode _value;
		public ScapesBoxPurchaseIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}
		public void SetIcon(LayoutElementUiControlBase layout)
		{
			_iconHolder.AddLayoutElementAsChild(layout);
		}
		public void SetValue(string value)
		{
			// Unlike the name, the value text is set as given, without upper-casing.
			_value.TextLineRenderer.Text = value;
		}
		public void SetName(string name)
		{
			_name.TextBlockRenderer.Text = name?.ToUpper();
		}
		public void SetPocketState() => ContentStates_Pocked();
		public void SetRegularState() => ContentStates_Regular();
		public void ContentStates_Regular()
		{
			_contentStates.StateMachine.SendEvent("regular");
		}
		public void ContentStates_Pocked()
		{
			// Must stay "pocked" to match States.Pocked; sending "pocket" to this holder would
			// target a different state name.
			_contentStates.StateMachine.SendEvent("pocked");
		}
		protected override void InitializeComponents()
		{
			_contentStates = _sceneObject.FindById<ControlNode>("contentStates");
			_iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
			_name = _contentStates.FindById<MultilineBitmapTextNode>("name");
			_value = _contentStates.FindById<BitmapTextNode>("value");
			base.InitializeComponents();
		}
	}
	/// <summary>
	/// Has no SetIcon; callers add icon nodes through IconPlaceholder instead, and its one text
	/// field holds the skin name.
	/// </summary>
	[SceneResource("UnifiedBenefitIcons/BigRewardHolders/rewardSkinSpinWithValueHolder.object", AsyncStates.None)]
	[NotUniquePerMoment(2)]
	public class SkinSpinRewardIconHolderUiControl : LayoutElementUiControl, IIconPocketStates
	{
		public static class States
		{
			public const string Regular = "regular";
			public const string Pocket = "pocket";
		}
		protected ControlNode _contentStates;
		protected LinearLayoutGroupNode _iconHolder;
		protected BitmapTextNode _value;
		/// <summary>
		/// Exposes the icon layout group as a plain container so callers can attach nodes to it
		/// directly.
		/// </summary>
		public ContainerNode IconPlaceholder => _iconHolder;
		public SkinSpinRewardIconHolderUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
		{
		}
		public void SetSkinName(string name)
		{
			// Writes the name as given, with no upper-casing and no null handling of its own.
			_value.TextRenderer.Text = name;
		}
		public void SetPocketState() => ContentStates_Pocket();
		public void SetRegularState() => ContentStates_Regular();
		public void ContentStates_Regular()
		{
			_contentStates.StateMachine.SendEvent("regular");
		}
		public void ContentStates_Pocket()
		{
			_contentStates.StateMachine.SendEvent("pocket");
		}
		protected override void InitializeComponents()
		{
			_contentStates = _sceneObject.FindById<ControlNode>("contentStates");
			_iconHolder = _contentStates.FindById<LinearLayoutGroupNode>("iconHolder");
			_value = _contentStates.FindById<BitmapTextNode>("value"); ;
			base.InitializeComponents();
		}
	}
}
