/*
 * Declares no members; an instance holds no data.
 */
namespace Slots.Common.API.Model.VegasHeist
{
    public class VegasHeistGameActivatedMessage
    {
    }
}
