/*
 * Abstract base for the Legions main-screen popup. It exposes holder nodes that a derived class
 * fills and assigns. It also declares four events, which derived code raises through the protected
 * helpers when its buttons are clicked or its intro animation ends. Showing is abstract and
 * synchronous, while closing is abstract, asynchronous and takes a cancellation token.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Legions2
{
	public abstract class LegionsMainScreenBase : PopupV3Layout<Unit>
	{
		public ContainerNode BackgroundHolder { get; protected set; }

		public ContainerNode TopBackgroundHolder { get; protected set; }

		public ContainerNode BottomBackgroundHolder { get; protected set; }

		public ContainerNode BtnCloseHHolder { get; protected set; }

		public ContainerNode BtnClosePHolder { get; protected set; }

		public ContainerNode BtnClosePressedHolder { get; protected set; }

		public ContainerNode BtnCloseRegularHolder { get; protected set; }

		public ContainerNode BtnCloseHoverHolder { get; protected set; }

		public ContainerNode BtnGetRegularHolder { get; protected set; }

		public ContainerNode BtnGetPressedHolder { get; protected set; }

		public ContainerNode BtnGetHoverHolder { get; protected set; }

		public ContainerNode BtnInfoRegularHolder { get; protected set; }

		public ContainerNode BtnInfoPressedHolder { get; protected set; }

		public ContainerNode BtnInfoHoverHolder { get; protected set; }

		public ContainerNode TimerPlaceHolder { get; protected set; }

		public ContainerNode LogoHolder { get; protected set; }

		public ContainerNode TitleHolder { get; protected set; }

		public event Action InfoClicked;

		public event Action HowToGetClicked;

		public event Action IntroAnimationHasEnded;

		public event Action CloseClicked;

		protected LegionsMainScreenBase(ContainerNode node)
			: base(node)
		{
		}

		public abstract void ShowMainScreen();

		/// <summary>
		/// Each helper invokes its event with a null check, so calling it with no subscribers does
		/// nothing.
		/// </summary>
		protected void OnInfoBtnClicked()
		{
			this.InfoClicked?.Invoke();
		}

		protected void OnHowToBtnClicked()
		{
			this.HowToGetClicked?.Invoke();
		}

		protected void OnCloseBtnClicked()
		{
			this.CloseClicked?.Invoke();
		}

		protected void OnIntroAnimationHasEnded()
		{
			this.IntroAnimationHasEnded?.Invoke();
		}

		/// <summary>
		/// The token lets a caller cancel the close; how cancellation is honoured is left to the
		/// implementation.
		/// </summary>
		public abstract Task CloseMainScreenAsync(CancellationToken token);
	}
}
