/*
 * Base for showroom views: exposes the root scene node and is disposable.
 */
using Monosyne.Scene.V3;
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom
{
    public interface IContainerRoot : IDisposable
    {
        AbstractNode Root { get; }
    }
}
