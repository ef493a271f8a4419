/*
 * Creates the lines scene object and loads the line texture named by the resource convention when
 * one is set. It then attaches the object under the lines holder node and stores it on the
 * environment as its LineRenderObject.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelsSceneObjects;
using Monosyne.Graphics;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.EnvironmentComponents
{
    /// <summary>
    /// EnvironmentComponent, который добавляет LineRenderObject
    /// в GameEnvironment.
    /// </summary>
    class LineRendererComponent : EnvironmentComponent
    {
        /// <summary>
        /// Обработка заполнения GameEnviroment
        /// </summary>
        public override void ProcessEnvironment()
        {
            var conv = MachineEnvironment.SlotParams.ResourceConvention;
            var linesRenderer = new LinesSceneObject(MachineEnvironment.Game);
            // With an empty or null texture name no texture is loaded.
            if (!string.IsNullOrEmpty(conv.LineTexture))
            {
                linesRenderer.Texture = MachineEnvironment.ResourceFactory.Load<Texture2D>(conv.LineTexture);
            }
            // If no container with the holder name is found, the renderer is not attached to the
            // scene but is still stored below.
            MachineEnvironment.SlotScene
                .BfSearch<ContainerNode>(conv.LinesHolderName)
                ?.AddChild(linesRenderer);
            MachineEnvironment.LineRenderObject = linesRenderer;
        }
    }
}
