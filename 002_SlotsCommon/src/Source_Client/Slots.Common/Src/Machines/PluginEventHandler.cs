/*
 * Declares a handler delegate that receives the plugin raising the event.
 */
namespace Slots.Common.Machines
{
  public delegate void PluginEventHandler(IPlugin plugin);
}
