/*
 * Base for Legions how-to popups. At initialization it moves the content list into a scroll area,
 * and it shows the vertical scroll bar only when there are more than three triggers. Derived
 * classes must set ButtonClose, ContentHolder and ScrollBar before OnInitialize runs. They raise
 * StartAnimationFinished through OnStartAnimationFinished.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Utils;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
	public abstract class LegionsHowToPopupBase : PopupV3Layout<Unit>
	{
		private ScrollAreaNode _scrollArea;

		protected ButtonNode ButtonClose { get; set; }

		protected NinePatchScrollBarNode ScrollBar { get; set; }

		protected ContainerNode ScrollBarVertical { get; set; }

		public LinearLayoutGroupNode ContentHolder { get; protected set; }

		public ContainerNode BtnCloseRegularHolder { get; protected set; }

		public ContainerNode BtnClosePressedHolder { get; protected set; }

		public ContainerNode BtnCloseHoverHolder { get; protected set; }

		public BitmapTextNode TitleTextField { get; protected set; }

		public MultilineBitmapTextNode SubTitleTextField { get; protected set; }

		public event Action StartAnimationFinished;

		protected LegionsHowToPopupBase(ContainerNode node)
			: base(node)
		{
		}

		public abstract void ShowIntroAnimation();

		protected abstract void OnCloseButtonClicked();

		protected override void OnInitialize()
		{
			base.OnInitialize();
			InitializeUi();
		}

		/// <summary>
		/// The scroll area replaces every child of ContentHolder's parent, so any sibling of the
		/// content list in that parent is removed. ContentHolder itself is re-parented into the
		/// scroll area.
		/// </summary>
		private void InitializeUi()
		{
			ButtonClose.Clicked += OnCloseButtonClicked;
			_scrollArea = new ScrollAreaNode(base.Game, Size.Empty);
			ContainerNode containerNode = (ContainerNode)ContentHolder.Parent;
			containerNode.RemoveAllChildren();
			_scrollArea.AddContent(ContentHolder);
			_scrollArea.VerticalBar = ScrollBar;
			containerNode.AddChild(_scrollArea);
		}

		private void UpdateScrollArea()
		{
			ContentHolder.AbstractLayoutGroup.GetElementInfo(out ElementInfo info);
			// The scroll range is only the overflow. For example, a minimum layout height of 500
			// in a 300-high holder gives 200, and content that fits gives 0.
			int overflowHeight = (info.Height.MinimumSize > ContentHolder.BoundingRect.Height) ? (info.Height.MinimumSize - ContentHolder.BoundingRect.Height) : 0;
			_scrollArea.ContentSize = new Size(0, overflowHeight);
			_scrollArea.TouchableArea = new Rectangle(ContentHolder.BoundingRect.Size());
		}

		public void SetTriggerScrollState(int triggersCount)
		{
			// With three or fewer triggers the bar is hidden and the scroll range is left as it
			// was.
			if (triggersCount > 3)
			{
				ScrollBarVertical.Visible = true;
				UpdateScrollArea();
			}
			else
			{
				ScrollBarVertical.Visible = false;
			}
		}

		protected void OnStartAnimationFinished()
		{
			this.StartAnimationFinished?.Invoke();
		}
	}
}
