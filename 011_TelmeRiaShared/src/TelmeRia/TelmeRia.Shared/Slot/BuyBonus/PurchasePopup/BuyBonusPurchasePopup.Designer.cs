namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup
{
    partial class BuyBonusPurchasePopup
    {
        protected override void InitializeComponents()
        {
            _bg_color = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("bg_color");
            _line1_color = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("line1_color");
            _btn_play = _sceneObject.FindById<global::Monosyne.Scene.V3.Widgets.ButtonNode>("btn_play");
            _bet_bg_color = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("bet_bg_color");
            _btn_minus = _sceneObject.FindById<global::Monosyne.Scene.V3.Widgets.ButtonNode>("btn_minus");
            _btn_plus = _sceneObject.FindById<global::Monosyne.Scene.V3.Widgets.ButtonNode>("btn_plus");
            _value_color = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("value_color");
            _text_holder = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("text_holder");
            _content_holder = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("content_holder");
            _title_color = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("title_color");
            _btn_close = _sceneObject.FindById<global::Monosyne.Scene.V3.Widgets.ButtonNode>("btn_close");
            _ctrl_dim = _sceneObject.FindById<global::Monosyne.Scene.V3.ControlNode>("ctrl_dim");
            _txt_coins = _line1_color.FindById<global::Monosyne.Scene.V3.BitmapTextNode>("txt_coins");
            _txt_totalBel = _value_color.FindById<global::Monosyne.Scene.V3.BitmapTextNode>("txt_totalBel");

            base.InitializeComponents();
        }

        #region Property Names
        public static class States
        {
            public const string Default = "default";
            public const string Dim = "dim";
            public const string DimStatic = "dim_static";
            public const string Up = "up";
            public const string NoEvents = "no_events";
            public const string DimAll = "dim_all";
        }
        #endregion

        protected global::Monosyne.Scene.V3.ControlNode _bg_color;
        protected global::Monosyne.Scene.V3.ControlNode _line1_color;
        protected global::Monosyne.Scene.V3.Widgets.ButtonNode _btn_play;
        protected global::Monosyne.Scene.V3.ControlNode _bet_bg_color;
        protected global::Monosyne.Scene.V3.Widgets.ButtonNode _btn_minus;
        protected global::Monosyne.Scene.V3.Widgets.ButtonNode _btn_plus;
        protected global::Monosyne.Scene.V3.ControlNode _value_color;
        protected global::Monosyne.Scene.V3.ControlNode _text_holder;
        protected global::Monosyne.Scene.V3.ControlNode _content_holder;
        protected global::Monosyne.Scene.V3.ControlNode _title_color;
        protected global::Monosyne.Scene.V3.Widgets.ButtonNode _btn_close;
        protected global::Monosyne.Scene.V3.ControlNode _ctrl_dim;
        protected global::Monosyne.Scene.V3.BitmapTextNode _txt_coins;
        protected global::Monosyne.Scene.V3.BitmapTextNode _txt_totalBel;

        #region auto
        public void BgColor_Default() { _bg_color.StateMachine.SendEvent("default"); }
        public void BgColor_Dim() { _bg_color.StateMachine.SendEvent("dim"); }
        public void BgColor_DimStatic() { _bg_color.StateMachine.SendEvent("dim_static"); }

        public void Line1Color_Default() { _line1_color.StateMachine.SendEvent("default"); }
        public void Line1Color_Dim() { _line1_color.StateMachine.SendEvent("dim"); }
        public void Line1Color_DimStatic() { _line1_color.StateMachine.SendEvent("dim_static"); }

        public void BtnPlay_Up() { _btn_play.StateMachine.SendEvent("up"); }
        public void BtnPlay_Dim() { _btn_play.StateMachine.SendEvent("dim"); }
        public void BtnPlay_DimStatic() { _btn_play.StateMachine.SendEvent("dim_static"); }

        public void BetBgColor_Default() { _bet_bg_color.StateMachine.SendEvent("default"); }
        public void BetBgColor_Dim() { _bet_bg_color.StateMachine.SendEvent("dim"); }
        public void BetBgColor_DimStatic() { _bet_bg_color.StateMachine.SendEvent("dim_static"); }

        public void BtnMinus_Up() { _btn_minus.StateMachine.SendEvent("up"); }
        public void BtnMinus_Dim() { _btn_minus.StateMachine.SendEvent("dim"); }
        public void BtnMinus_DimStatic() { _btn_minus.StateMachine.SendEvent("dim_static"); }

        public void BtnPlus_Up() { _btn_plus.StateMachine.SendEvent("up"); }
        public void BtnPlus_Dim() { _btn_plus.StateMachine.SendEvent("dim"); }
        public void BtnPlus_DimStatic() { _btn_plus.StateMachine.SendEvent("dim_static"); }

        public void ValueColor_Default() { _value_color.StateMachine.SendEvent("default"); }
        public void ValueColor_Dim() { _value_color.StateMachine.SendEvent("dim"); }
        public void ValueColor_DimStatic() { _value_color.StateMachine.SendEvent("dim_static"); }

        public void TitleColor_Default() { _title_color.StateMachine.SendEvent("default"); }
        public void TitleColor_Dim() { _title_color.StateMachine.SendEvent("dim"); }
        public void TitleColor_DimStatic() { _title_color.StateMachine.SendEvent("dim_static"); }

        public void BtnClose_Up() { _btn_close.StateMachine.SendEvent("up"); }
        public void BtnClose_Dim() { _btn_close.StateMachine.SendEvent("dim"); }
        public void BtnClose_DimStatic() { _btn_close.StateMachine.SendEvent("dim_static"); }

        public void CtrlDim_NoEvents() { _ctrl_dim.StateMachine.SendEvent("no_events"); }
        public void CtrlDim_DimAll() { _ctrl_dim.StateMachine.SendEvent("dim_all"); }
        #endregion
    }
}
