/*
 * Wraps a tooltip for level rush progress. It binds a tooltip node with a content node inside it,
 * writes a remaining-level count and a jackpot amount into text nodes, and switches states by
 * sending string events to the two nodes' state machines. Node exposes the root tooltip node to
 * callers.
 */
namespace ZALVETIA.Common.UI.UserInterface.LevelRush
{
#pragma warning disable 109
            using Monosyne;
            using Monosyne.Fsm;
            using Monosyne.Ext;
            using Monosyne.Assets;
            using Monosyne.Events;
            using Monosyne.Scene.V3;
            using Monosyne.Scene.V3.Common;
            using Monosyne.Scene.V3.Widgets;
            using Monosyne.Scene.V3.Layout;
            using Monosyne.Scene.V3.Comps;
            using Slots.Common.Scene.Resources;
            using Slots.Common.Screen;
    
    	    /// <summary>
            /// UI Class for UI Control
            /// </summary>
            [SceneResource("LevelRush/XpBar/communicationTooltip.object", AsyncStates.Ignore)]
            public class LevelRushCommunicationTooltip : UiControl
            {	
                /// <summary>
                /// Default, Show and Hide are sent to _toolTip; Level and Levels are sent to
                /// _contentTooltip.
                /// </summary>
                public static class States
                {
    				public const string Default = "default";
    				public const string Show = "show";
    				public const string Hide = "hide";
    				public const string Level = "level";
    				public const string Levels = "levels";
                }
            
            	protected ControlNode _toolTip;
    			protected ControlNode _contentTooltip;
    			protected MultilineBitmapTextNode _levelText;
    			protected BitmapTextNode _coinText;
    			

            	/// <summary>
            	/// Returns the bound tooltip node, which is null until InitializeComponents has
            	/// run.
            	/// </summary>
            	public ControlNode Node => _toolTip;
            	
            	public LevelRushCommunicationTooltip(AbstractNode rootNode) : base(rootNode)
        		{
        		}
            	
            	/// <summary>
            	/// Sends Levels when more than one level is left and Level otherwise, then writes
            	/// the number. For example, 4 gives Levels and "4", while 1, 0 or a negative value
            	/// sends Level.
            	/// </summary>
            	public void SetLevelsLeft(int levelsLeft)
            	{
            		if (levelsLeft > 1)
            		{
            			ContentTooltip_Levels();
            		}
            		else
            		{
            			ContentTooltip_Level();
            		}
            		
            		_levelText.TextRenderer.Text = levelsLeft.ToString();
            	}

            	/// <summary>
            	/// Only rewrites the coin text using ToCommaSeparatedString; unlike SetLevelsLeft,
            	/// it sends no state event.
            	/// </summary>
            	public void SetJackpot(long jackpot)
            	{
            		_coinText.TextRenderer.Text = jackpot.ToCommaSeparatedString();
            	}

    	        public void ToolTip_Default()
    	        {
            		_toolTip.StateMachine.SendEvent(States.Default);
    			}
                public void ToolTip_Show()
                {
            		_toolTip.StateMachine.SendEvent(States.Show);
    			}
                public void ToolTip_Hide()
                {
            		_toolTip.StateMachine.SendEvent(States.Hide);
    			}
    	        public void ContentTooltip_Level()
    	        {
            		_contentTooltip.StateMachine.SendEvent(States.Level);
    			}
                public void ContentTooltip_Levels()
                {
            		_contentTooltip.StateMachine.SendEvent(States.Levels);
    			}
    	        /// <summary>
    	        /// The lookups are nested: _contentTooltip is searched under _toolTip, and both
    	        /// text nodes under _contentTooltip, so the order of these lines matters.
    	        /// </summary>
    	        protected override void InitializeComponents()
            	{
              		_toolTip = _sceneObject.FindById<ControlNode>("toolTip");
              		_contentTooltip = _toolTip.FindById<ControlNode>("contentTooltip");
              		_levelText = _contentTooltip.FindById<MultilineBitmapTextNode>("levelText");
              		_coinText = _contentTooltip.FindById<BitmapTextNode>("coinText");
              		
                    base.InitializeComponents();
    			}
            }
#pragma warning restore 109
}
