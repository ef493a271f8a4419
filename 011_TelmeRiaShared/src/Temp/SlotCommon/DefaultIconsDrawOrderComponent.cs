/*
 * Sets icon draw-order comparers on the game environment's static and animated icon render
 * objects, built from the icon id lists given to the constructor. Load caches the environment, and
 * Initialize, which needs it, installs the comparers.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Components;
using ReelsEngine.ReelsSceneObjects;

namespace TelmeRia.Slot.SlotCommon
{
    internal class DefaultIconsDrawOrderComponent : SlotComponent
    {
        protected TelmeRia.Core.BaseGame.GameEnvironment _gameEnvironment;

        protected readonly IList<int> _upperStaticIcons;

        protected readonly IList<int> _upperAnimIcons;

        public DefaultIconsDrawOrderComponent(IList<int> upperStaticIcons = null, IList<int> upperAnimIcons = null)
        {
            // A missing static list becomes empty, so a static comparer is installed in every
            // case; the animated list stays null, and CreateAnimIconsComparer then leaves the
            // animated renderer's comparer untouched.
            this._upperStaticIcons = (upperStaticIcons ?? new List<int>());
            this._upperAnimIcons = upperAnimIcons;
        }

        public override void Load(LoadContext context)
        {
            this._gameEnvironment = MachineEnvironment;
        }

        public override void Initialize()
        {
            this.CreateStaticIconsComparer();
            this.CreateAnimIconsComparer();
        }

        protected virtual void CreateStaticIconsComparer()
        {
            this._gameEnvironment.IconRenderObject.IconDrawOrderComparer = new DefaultIconsComparer(this._upperStaticIcons);
        }

        protected virtual void CreateAnimIconsComparer()
        {
            if (this._upperAnimIcons != null)
            {
                this._gameEnvironment.AnimIconRenderObject.IconDrawOrderComparer = new DefaultIconsComparer(this._upperAnimIcons);
            }
        }
    }
}
