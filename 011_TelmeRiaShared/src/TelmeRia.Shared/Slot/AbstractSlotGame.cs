/*
 * Base scene node for a slot game that owns a reels game and loads itself asynchronously. Loading
 * starts either when the node initializes or through LoadAsync, and both routes run the subclass's
 * LoadInternalAsync. Cancellation through the owned token source is swallowed during
 * initialization, and the reels game is disposed along with the node.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.SlotCommon
{
	public abstract class AbstractSlotGame<T> : ContainerNode, IAbstractSlotGame where T : AbstractReelsGame
	{
		protected readonly T ReelsGame;
		protected readonly CancellationTokenSource CancellationTokenSource = new CancellationTokenSource();

		protected AbstractSlotGame(Game game, T reelsGame) : base(game)
		{
			ReelsGame = reelsGame;
		}

		/// <summary>
		/// Being async void, the caller does not wait for loading; only OperationCanceledException
		/// is caught here.
		/// </summary>
		protected override async void OnInitialize()
		{
			if (IsInitialized)
			{
				return;
			}

			base.OnInitialize();
			try
			{
				await LoadInternalAsync(CancellationTokenSource.Token);
			}
			catch (OperationCanceledException)
			{
			}
		}

		public Task LoadAsync(CancellationToken cancellationToken)
		{
			// A completed task is returned once initialized, so loading is not repeated.
			if (IsInitialized)
				return Task.FromResult(Unit.Nothing);
			return LoadInternalAsync(cancellationToken);
		}

		protected abstract Task LoadInternalAsync(CancellationToken cancellationToken);

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The reels game is disposed only on explicit disposal, not on a finalizer pass.
			if (!disposing)
				return;
			ReelsGame?.Dispose();
		}

		/// <summary>
		/// Gives interface callers access to the ContainerNode Initialize.
		/// </summary>
		void IAbstractSlotGame.Initialize()
		{
			base.Initialize();
		}
	}
}
