using System;

namespace TelmeRia.Slot.Slot.Slot310
{
    /// <summary>
    /// Names the worker a class is registered for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class WorkerForAttribute : Attribute
    {
        public WorkerForAttribute(string workerName)
        {
            WorkerName = workerName;
        }

        public string WorkerName { get; }
    }
}
