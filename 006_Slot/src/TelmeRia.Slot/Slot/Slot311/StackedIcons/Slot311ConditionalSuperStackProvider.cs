/*
 * Wraps another super-stack provider and returns null instead of its result when the stacked icon
 * id is listed in ExceptedIcons, so no super stack is reported for those icons.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.SuperStack;
using TelmeRia.Slot.Slot.Slot311.Config.StackedIcons;

namespace TelmeRia.Slot.Slot.Slot311.StakedIcons
{
    public class Slot311ConditionalSuperStackProvider : ISuperStackProvider
    {
        private readonly ISlot311ExceptStackedIconsConfig _exceptStackedIconsConfig;
        private readonly ISuperStackProvider _decoreeProvider;

        public Slot311ConditionalSuperStackProvider(
            ISlot311ExceptStackedIconsConfig exceptStackedIconsConfig,
            ISuperStackProvider decoreeProvider)
        {
            _exceptStackedIconsConfig = exceptStackedIconsConfig;
            _decoreeProvider = decoreeProvider;
        }

        /// <summary>
        /// Delegates first, then filters, and the wrapped result is returned unchanged when its
        /// IconId is not excepted.
        /// </summary>
        public SuperStackDescription GetSuperStack(SpinResponse response)
        {
            var superStack = _decoreeProvider.GetSuperStack(response);
            return _exceptStackedIconsConfig.ExceptedIcons.Contains(superStack.IconId) ? null : superStack;
        }
    }
}
