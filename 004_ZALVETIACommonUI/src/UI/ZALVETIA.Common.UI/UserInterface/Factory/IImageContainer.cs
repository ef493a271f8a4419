/*
 * A disposable owner of a container that holds an image.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Factory
{
    public interface IImageContainer : IDisposable
    {
        ContainerNode ImageHolder { get; }
    }
}
