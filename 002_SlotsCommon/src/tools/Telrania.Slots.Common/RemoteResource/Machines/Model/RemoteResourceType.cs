/*
 * Kinds of remote resource: a Baseline or a Patch.
 */
namespace Slots.Common.RemoteResource.Machines.Model
{
    public enum RemoteResourceType
    {
        Baseline,
        Patch
    }
}
