/*
 * One tower level node. It holds a fixed multiplier, derives its prize as bet × multiplier, shows
 * that prize in the "txt" text node, and switches between the "default", "current" and "anim"
 * scene states. ChangeBet is virtual so subclasses can format the prize differently.
 */
using TelmeRia.Slot.Factory;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot159.Towers
{
    public class Slot159LevelItem : IPostConstructionWithParameter<long>
    {
        private const string CurrentState = "current";

        private readonly ControlNode _scene;

        protected readonly double _multiplier;
        public double Prize { get; protected set; }

        protected readonly BitmapTextNode _coins;
        
        public Slot159LevelItem(ControlNode scene, double multiplier)
        {
            this._scene = scene;
            this._multiplier = multiplier;
            _coins = scene.FindById<BitmapTextNode>("txt");
        }

        public void PostConstruction(long bet)
        {
            // The first prize is computed here from the bet passed in, not in the constructor.
            this.ChangeBet(bet);
        }

        public void Reset()
        {
            _scene.PostStateMachineEvent("default");
        }

        public void SetCurrent()
        {
            _scene.PostStateMachineEvent(CurrentState);
        }

        public void SetActive()
        {
            _scene.PostStateMachineEvent("anim");
        }

        public virtual void ChangeBet(long bet)
        {
            Prize = bet * _multiplier;
            // Shortened display. The exact rounding comes from ToShortenedString with digits 6 and
            // digitsFloor 3.
            this._coins.SetText(Prize.ToShortenedString(digits: 6, digitsFloor: 3));
        }
    }
}
