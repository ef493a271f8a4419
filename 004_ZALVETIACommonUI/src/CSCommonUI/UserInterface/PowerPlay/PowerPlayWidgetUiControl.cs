/*
 * Binds the power play sidebar widget scene. InitializeComponents finds the height reference and
 * the widget-state control from the scene root, then finds the widget holder and the widget button
 * beneath the state control. The widget reports its height from the height reference node's
 * bounding rectangle and exposes the button's click as BuyBtnClicked. It switches its look by
 * sending events to the widget state machine.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.PowerPlay
{
	[SceneResource ("PowerPlay/SidebarWidgets/powerPlay.object")]
	public class PowerPlayWidgetUiControl : WidgetUiControlBase
			{
				protected ControlNode _heightWidget ;
				protected ControlNode _widgetStates ;
				protected ContainerNode _widgetHolder ;
				protected ButtonNode _powerPlayWidgetBtn ;
				public ContainerNode WidgetHolder => _widgetHolder;
				/// <summary>
				/// The height is read from the current bounds of heightWidget on every access, so
				/// it follows layout changes rather than returning a stored value.
				/// </summary>
				public override int WidgetHeight => _heightWidget.BoundingRect.Height;
				/// <summary>
				/// Subscriptions go to the widget button's Clicked event, so they need
				/// _powerPlayWidgetBtn to be assigned first.
				/// </summary>
				public event Action BuyBtnClicked
				{
					add { _powerPlayWidgetBtn.Clicked += value; }
					remove { _powerPlayWidgetBtn.Clicked -= value; }
				}
				public PowerPlayWidgetUiControl (BoundsLayoutElementNode rootNode) : base (rootNode) {}
				/// <summary>
				/// The Set methods map widget modes to state events: maintenance sends maintenance,
				/// disabled sends disabled, and active sends intro. None of them sends static,
				/// which is reached only through WidgetStates_Static.
				/// </summary>
				public void SetMaintenanceState()
				{
					WidgetStates_Maintenance();
				}

				public void SetDisabledState()
				{
					WidgetStates_Disabled();
				}

				public void SetActiveState()
				{
					WidgetStates_Intro();
				}
				public void WidgetStates_Intro ()
				{
					_widgetStates.StateMachine.SendEvent (States.Intro);
				}
				public void WidgetStates_Static ()
				{
					_widgetStates.StateMachine.SendEvent (States.Static);
				}
				public void WidgetStates_Disabled ()
				{
					_widgetStates.StateMachine.SendEvent (States.Disabled);
				}
				public void WidgetStates_Maintenance ()
				{
					_widgetStates.StateMachine.SendEvent (States.Maintenance);
				}
				public void PowerPlayWidgetBtn_Up ()
				{
					_powerPlayWidgetBtn.StateMachine.SendEvent (States.Up);
				}
				protected override void InitializeComponents ()
				{
					_heightWidget = _sceneObject.FindById<ControlNode> ("heightWidget");
					_widgetStates = _sceneObject.FindById<ControlNode> ("widgetStates");
					// The holder and the button live under widgetStates, so that control must be
					// found before them.
					_widgetHolder = (_widgetStates as AbstractNode).FindById<ContainerNode> ("widgetHolder");
					_powerPlayWidgetBtn = (_widgetStates as AbstractNode).FindById<ButtonNode> ("powerPlayWidgetBtn");
					base.InitializeComponents ();
				}
				public static class States
				{
					public const string Intro = "intro";
					public const string Static = "static";
					public const string Disabled = "disabled";
					public const string Maintenance = "maintenance";
					public const string Up = "up";
				}		
	}
}
