using Autofac;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Factory.Components;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot366
{
    /// <summary>
    /// Слот фабрика для слота 366.
    /// </summary>
    public class Slot366MaasBuilderFactory : IComponentsBuilderFactory
    {
        /// <summary>
        /// Получить ориентацию экрана при запуске слота.
        /// <para>Необходимо для предзагрузки ресурсов.</para>
        /// </summary>
        public GameOrientation InitialOrientation => GameOrientation.Landscape;

        /// <inheritdoc />
        public ICommonComponentsBuilder Create(ILifetimeScope scope)
        {
            var builder = new Slot366Builder(new SlotBootstrapper(scope));
            return builder;
        }
    }
}
