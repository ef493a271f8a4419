/*
 * Holds where an animated scene node begins and which container node it is, fixed once built.
 * Nothing in these files reads it.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Monosyne;
using Monosyne.Components;
using TelmeRia.Core;
using Monosyne.Animations;
using ReelsEngine;

namespace TelmeRia.Slot.Components.ReferenceAnimation
{
    /// <summary>
    /// Both values are set only by the constructor and have no setters, so an instance cannot
    /// change after creation.
    /// </summary>
    public class AnimationInfo
    {
        public Vector2D StartPosition
        {
            get;
        }

        public ContainerNode SceneObject
        {
            get;
        }

        public AnimationInfo(Vector2D startPosition, ContainerNode sceneObject)
        {
            StartPosition = startPosition;
            SceneObject = sceneObject;
        }
    }
}
