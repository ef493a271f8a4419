using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using Slots.Common.FeatureChecker;

namespace TelmeRia.Shared.Slot.Factory.Components.Bootstrapper
{
    /// <summary>
    /// A slot component to resolve when the slot is built: its type, the name it is registered under (empty: not
    /// named), the parameters it is resolved with, and the features condition under which it is resolved.
    /// </summary>
    public class SlotComponentRegistration
    {
        public SlotComponentRegistration(Type componentType, string componentName, object[] parameters)
        {
            ComponentType = componentType;
            ComponentName = componentName ?? string.Empty;
            ComponentParameterSequence = (parameters ?? new object[0])
                .Where(parameter => parameter != null)
                .Select(parameter => parameter as Parameter ?? new TypedParameter(parameter.GetType(), parameter))
                .ToArray();
        }

        public Type ComponentType { get; }

        public string ComponentName { get; }

        public bool IsNameRegistration => !string.IsNullOrEmpty(ComponentName);

        public IEnumerable<Parameter> ComponentParameterSequence { get; }

        public Func<IFeaturesChecker, bool> AvailableCondition { get; set; }

        public bool IsAvailableToResolve(IFeaturesChecker checker)
        {
            return AvailableCondition == null || AvailableCondition(checker);
        }

        public bool Is(Type componentType, string componentName)
        {
            return ComponentType == componentType && ComponentName == (componentName ?? string.Empty);
        }
    }
}
