/*
 * Extends ScrollAreaNode so that a drag only turns into a scroll after moving past a threshold,
 * and then cancels the press for the content. A touch passes through two separate stages. The
 * scroll stage feeds ScrollBehaviour with the position and the delta and time since the previous
 * sample. The tap stage passes touch points, turned into local coordinates, to TapBehaviour.
 * _prevTouch and _isScrolling carry the drag across events: a down event sets them, and an up or
 * cancel event clears them. Moves are ignored while _prevTouch is null. A wheel event inside the
 * area clears _prevTouch, and EnforceContentOffset cancels both scroll behaviours before it places
 * the content directly.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Components.StateMachine;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Game;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools.Pool;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	public class PalaceScrollAreaNode : ScrollAreaNode
	{
		/// <summary>
		/// Last sample of the current drag; null means no drag is being tracked, so move, up and
		/// cancel events skip the scroll stage.
		/// </summary>
		private Touch _prevTouch;
		/// <summary>
		/// Becomes true once the drag exceeds MoveThreshold, and stays true until up or cancel, so
		/// the cancel for the content is sent once per drag.
		/// </summary>
		private bool _isScrolling;
		
		public PalaceScrollAreaNode(Monosyne.Game game, Size contentSize, int capacity = 0) : base(game, contentSize, capacity)
		{
		}
		
		#region Public Members
		/// <summary>
		/// Stops any running scroll or scroll-to animation so it cannot overwrite the position,
		/// then places the content at x 0. An offset of 120 puts the content at (0, -120).
		/// </summary>
		public void EnforceContentOffset(float offset)
		{
			ScrollBehaviour.Cancel();
			ScrollToBehaviour.Cancel();
			
			ContentView.TransformModel.Position = new Vector2D(0.0f, -offset);
		}
		
		/// <summary>
		/// For an enabled area, a wheel event inside its bounds drops the tracked drag, so later
		/// moves or an up event do not produce scroll deltas. Every event still reaches the base
		/// dispatcher.
		/// </summary>
		public override void DispatchEvent(Event e)
		{
			if (!Disabled)
			{
				var wheelEvent = e as WheelEvent;
				if (wheelEvent != null)
				{
					if (IsInPoint(wheelEvent.Touch.Location))
					{
						if (ScrollBehaviour != null)
						{
							_prevTouch = null;
						}
					}
				}
			}

			base.DispatchEvent(e);
		}
		#endregion
		
		protected override void OnTouch(AbstractTouchEvent e)
		{
			var te = e as TouchEvent;
			var me = e as MoveEvent;
			var ue = e as UpEvent;
			var cte = e as CancelTouchEvent;
			
			if (ScrollBehaviour != null)
			{
				// Down: start tracking from this touch, give the behaviour the current content
				// position, and stop any scroll-to animation in progress.
				if (te != null)
				{
					_prevTouch = e.Touch;

					ScrollBehaviour.Down(ContentView.TransformModel.Position);

					_isScrolling = false;
					
					if (ScrollToBehaviour != null)
					{
						ScrollToBehaviour.Cancel();
					}
				}
				else if (me != null)
				{
					// Moves arriving without a tracked drag, such as after a wheel event, do not
					// scroll.
					if (_prevTouch != null)
					{
						// Delta from the previous sample, not from the start of the drag: a
						// previous y of 200 and a new y of 230 give dy 30.
						float dx = me.MoveTouch.Location.X - _prevTouch.Location.X;
						float dy = me.MoveTouch.Location.Y - _prevTouch.Location.Y;

						if (!_isScrolling)
						{
							// Distance from the event's Touch to its MoveTouch, compared squared
							// against MoveThreshold. A move of 3 and 4 gives 25, so scrolling
							// starts only if MoveThreshold is below 25.
							float mx = me.Touch.Location.X - me.MoveTouch.Location.X;
							float my = me.Touch.Location.Y - me.MoveTouch.Location.Y;

							_isScrolling = mx * mx + my * my > MoveThreshold;

							if (_isScrolling)
							{
								// Once scrolling, the content gets a cancel so its children drop
								// the press, and BlockEvents keeps further events from reaching it
								// until release.
								ContentView.SendEvent(new CancelTouchEvent(me.Touch));
								ContentView.BlockEvents = true;
							}
						}

						// The time step is the difference of the two touch times, cast to float.
						ScrollBehaviour.Move(ContentView.TransformModel.Position, dx, dy, (float)(me.MoveTouch.Time - _prevTouch.Time));

						_prevTouch = me.MoveTouch;
					}
				}
				else if (ue != null)
				{
					// Release passes the final delta and time step so the behaviour can continue
					// the motion, then clears the drag state and unblocks the content.
					if (_prevTouch != null)
					{
						var dx = ue.UpTouch.Location.X - _prevTouch.Location.X;
						var dy = ue.UpTouch.Location.Y - _prevTouch.Location.Y;

						ScrollBehaviour.Up(ContentView.TransformModel.Position, dx, dy, (float)(ue.UpTouch.Time - _prevTouch.Time));

						_prevTouch = null;
						_isScrolling = false;
						
						ContentView.BlockEvents = false;
					}
				}
				else if (cte != null)
				{
					if (_prevTouch != null)
					{
						// A cancelled touch ends the drag with zero delta and zero time, then
						// clears state the same way as a release.
						ScrollBehaviour.Up(ContentView.TransformModel.Position, 0.0f, 0.0f, 0f);

						_prevTouch = null;
						_isScrolling = false;

						ContentView.BlockEvents = false;
					}
				}
			}
			
			// Runs after the scroll stage and independently of it, even when there is no
			// ScrollBehaviour. Each point is mapped from world to this node's local space by
			// inverting its world transform.
			if (TapBehaviour != null)
			{
				if (te != null)
				{
					var t = new Vector2D(e.Touch.Location);
					var touchLocal = default(Vector2D);
					TransformOrigin2D.InvertTransformVector(ref TransformModel.WorldTransform, ref t, ref touchLocal);

					TapBehaviour.OnDown(touchLocal);
				}
				else if (me != null)
				{
					// A move passes both points in local coordinates, so TapBehaviour can judge
					// how far the touch has moved.
					var t = new Vector2D(me.Touch.Location);
					var touchLocal = default(Vector2D);
					TransformOrigin2D.InvertTransformVector(ref TransformModel.WorldTransform, ref t, ref touchLocal);

					var t2 = new Vector2D(me.MoveTouch.Location);
					var moveTouchLocal = default(Vector2D);
					TransformOrigin2D.InvertTransformVector(ref TransformModel.WorldTransform, ref t2, ref moveTouchLocal);

					TapBehaviour.OnMove(touchLocal, moveTouchLocal);
				}
				else if (ue != null)
				{
					var t = new Vector2D(ue.UpTouch.Location);
					var touchLocal = default(Vector2D);
					TransformOrigin2D.InvertTransformVector(ref TransformModel.WorldTransform, ref t, ref touchLocal);

					TapBehaviour.OnUp(touchLocal);
				}
				else if (cte != null)
				{
					var t = new Vector2D(cte.Touch.Location);
					var touchLocal = default(Vector2D);
					TransformOrigin2D.InvertTransformVector(ref TransformModel.WorldTransform, ref t, ref touchLocal);

					TapBehaviour.OnCancel(touchLocal);
				}
			}
		}
	}
}
