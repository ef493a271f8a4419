/*
 * Fluent step used while a slot bootstrapper lists its components. An optional features condition
 * is stored first, and BuildRegistration then appends one registration to the shared collection.
 * It returns the bootstrapper so the caller can keep chaining.
 */
using System;
using Slots.Common.FeatureChecker;
using TelmeRia.Slot.Factory.Components;

namespace TelmeRia.Shared.Slot.Factory.Components.Bootstrapper.RegistrationBuilder
{
    /// <summary>
    /// Builds the registration of one slot component (SlotBootstrapper.BuildComponentRegistration): the features
    /// condition under which it is resolved; BuildRegistration adds it to the bootstrapper's registrations.
    /// </summary>
    public class SlotComponentRegistrationBuilder
    {
        private readonly Type _componentType;
        private readonly SlotComponentRegistrationCollection _registrationCollection;
        private readonly SlotBootstrapper _bootstrapper;
        private Func<IFeaturesChecker, bool> _availableCondition;

        public SlotComponentRegistrationBuilder(Type componentType, SlotComponentRegistrationCollection registrationCollection,
            SlotBootstrapper bootstrapper)
        {
            _componentType = componentType;
            _registrationCollection = registrationCollection;
            _bootstrapper = bootstrapper;
        }

        public SlotComponentRegistrationBuilder AvailableWithSegmentCondition(Func<IFeaturesChecker, bool> condition)
        {
            // A later call replaces the earlier condition. If it is never called, the condition
            // stays null and the registration always counts as available.
            _availableCondition = condition;
            return this;
        }

        public SlotBootstrapper BuildRegistration()
        {
            // Appended at the end, so it resolves after everything already listed. It has an empty
            // name and no parameters, so Is(type, null) or Is(type, "") finds it. Calling this
            // twice adds two registrations.
            _registrationCollection.Add(new SlotComponentRegistration(_componentType, string.Empty, null)
            {
                AvailableCondition = _availableCondition
            });
            return _bootstrapper;
        }
    }
}
