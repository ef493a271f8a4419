using System;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.EnvironmentComponents
{
    /// <summary>
    /// Добавляет в игру активатор анимации вайлдов как контрол
    /// без использования IconAnimationNode.
    /// Создаёт в сцене контрол вайлда через фабрику ресурсов.
    /// </summary>
    [Obsolete("Please don't use this class. Use CommonWild Activator component")]
    public class SimpleWildActivatorComponent : EnvironmentComponent
    {
        protected ContainerNode _scene;
        protected IResourceFactory _resourceFactory;
        private readonly IDispatcher _dispatcher;

        protected int _slotColumns;
        protected IResourceNameConvention _resourceConvention;

        /// <summary>
        /// Создать и инициализировать компонент для добавления анимационного активатора вайлда.
        /// </summary>
        /// <param name="slotColumns">Количество колонок барабанов на слоте. Если указано неправильно,
        /// то на слот не будут добавлены анимации вайлдов.</param>
        /// <param name="dispatcher">Для вызова метода Update. Должен указывать на игровой поток.</param>
        /// <param name="resourceConvention">Соглашения об именах. По умолчанию - DefaultResourceNameConvention.</param>
        public SimpleWildActivatorComponent(
            int slotColumns,
            IDispatcher dispatcher,
            IResourceNameConvention resourceConvention = null)
        {
            _dispatcher = dispatcher;
            _slotColumns = slotColumns;

            _resourceConvention = resourceConvention ?? new DefaultResourceNameConvention();
        }

        /// <summary>
        /// Инициализация фабрики контролов.
        /// </summary>
        /// <param name="context">Параметры загрузки слота</param>
        public override void Load(SlotCommon.LoadContext context)
        {
            _scene = context.Scene;
            _resourceFactory = context.ResourceFactory;
        }

        /// <summary>
        /// Деинициализация переменных компонента
        /// </summary>
        /// <param name="context">Параметры загрузки слота</param>
        public override void Unload(SlotCommon.LoadContext context)
        {
            _scene = null;
        }

        /// <summary>
        /// Реализация <see cref="EnvironmentComponent.ProcessEnvironment"/>
        /// </summary>
        public override void ProcessEnvironment()
        {
            MachineEnvironment.WildActivator = CreateWildActivator(_scene, _resourceFactory, MachineEnvironment);
            MachineEnvironment.WildActivator.Engine = MachineEnvironment.ReelEngine;

            _dispatcher.ToGameThreadAsync(MachineEnvironment.WildActivator.Deinitialize);
        }

        /// <summary>
        /// Создание активатора.
        /// </summary>
        /// <param name="scene">Сцена</param>
        /// <param name="resourceFactory">Фабрика ресурсов</param>
        /// <param name="gameEnvironment">Игровые параметры</param>
        /// <returns>Новый активатор.</returns>
        protected virtual IReelAnimationActivator CreateWildActivator(
            ContainerNode scene, IResourceFactory resourceFactory, GameEnvironment gameEnvironment)
        {
            var wildAnimNodes = new ControlNode[_slotColumns];

            var childHolder = scene.BfSearch<ControlNode>(_resourceConvention.AnimIconHolderName);
            for (int i = 0; i < _slotColumns; i++)
            {
                wildAnimNodes[i] = resourceFactory.Load<AbstractNode>("slot/wild.object") as ControlNode;
                wildAnimNodes[i].TransformModel.Position =
                    gameEnvironment.IconRenderObject.Node.TransformModel.Position +
                    new Monosyne.Vector2D(gameEnvironment.ReelConfig.SymbolSize.X * i, 0);
                childHolder.AddChild(wildAnimNodes[i]);
            }

            return new WildActivator(wildAnimNodes, null);
        }
    }
}
