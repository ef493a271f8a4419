/*
 * Event holding a Show flag that defaults to true and stays publicly settable.
 */
namespace Slots.Common.Events
{
	public class AutoSpinPanelShowEvent
	{
	    public bool Show { get; set; }

	    public AutoSpinPanelShowEvent(bool show = true)
	    {
	        Show = show;
	    }
	}
}
