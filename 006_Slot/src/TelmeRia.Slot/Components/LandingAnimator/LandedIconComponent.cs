/*
 * Prepares the landing animations of the given icons when the component initializes. Each icon
 * node is taken from the icon model, and its named actions are replaced by parallel actions
 * collected from the node. The repeated animation is wrapped in a RepeatInterval, while the
 * additional animations are stored as collected. Missing or empty animations leave the node's
 * existing actions untouched.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// Prepares the animated icons that land with an animation: each of the given icons gets its landing animations
    /// (the additional animations, such as "anticipation", that the landing animators start by name) collected from its
    /// icon node, and its repeated animation collected as a looping one.
    /// </summary>
    public class LandedIconComponent : SlotComponent
    {
        #region Fields

        private readonly IList<int> _iconIndexes;
        private readonly string _repeatedAnimName;
        private readonly string[] _additionalAnimations;

        #endregion

        #region .ctor

        public LandedIconComponent(IList<int> iconIndexes, string repeatedAnimName, params string[] additionalAnimations)
        {
            _iconIndexes = iconIndexes;
            _repeatedAnimName = repeatedAnimName;
            // A null list of additional animations is treated as none.
            _additionalAnimations = additionalAnimations ?? new string[0];
        }

        #endregion

        #region API

        public override void Initialize()
        {
            base.Initialize();

            // Without icon indexes there is nothing to prepare.
            if (_iconIndexes == null)
            {
                return;
            }

            foreach (int iconId in _iconIndexes)
            {
                ProcessIcon(iconId, MachineEnvironment.IconModel);
            }
        }

        #endregion

        #region Methods

        protected void ProcessIcon(int iconId, IIconModel iconModel)
        {
            // Skips the icon when there is no icon model or the node it returns is not a
            // ControlNode.
            if (!(iconModel?.Icon(iconId, true) is ControlNode icon))
            {
                return;
            }

            CollectRepeatedAction(icon);

            foreach (string animationName in _additionalAnimations)
            {
                CollectAnticipationActions(icon, animationName);
            }
        }

        /// <summary>
        /// Virtual so a subclass can change how each additional animation is collected.
        /// </summary>
        protected virtual void CollectAnticipationActions(ControlNode icon, string animationName)
        {
            var action = icon.CollectParallelAction(animationName);
            // A missing or empty collected action keeps whatever action already stands under that
            // name.
            if (action == null || action is EmptyIntervalAction)
            {
                return;
            }

            // Removing first lets Add store the collected action even when an entry already stands
            // under that name.
            icon.Actions.Remove(animationName);
            icon.Actions.Add(animationName, action);
        }

        private void CollectRepeatedAction(ControlNode icon)
        {
            if (string.IsNullOrEmpty(_repeatedAnimName))
            {
                return;
            }

            var action = icon.CollectParallelAction(_repeatedAnimName);
            if (action == null || action is EmptyIntervalAction)
            {
                return;
            }

            icon.Actions.Remove(_repeatedAnimName);
            // The collected action is wrapped in a RepeatInterval before being stored under the
            // repeated animation's name.
            icon.Actions.Add(_repeatedAnimName, new RepeatInterval(action, 0));
        }

        #endregion
    }
}
