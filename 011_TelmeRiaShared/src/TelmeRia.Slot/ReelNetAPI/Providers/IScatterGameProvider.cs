/*
 * Provider that produces a ScatterResponse from T, with ConvertObject mapping a single object.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.ReelNetAPI.Providers;

public interface IScatterGameProvider<T> : IProvider<T, ScatterResponse>
{
    ScatterResponse ConvertObject(T obj);
}
