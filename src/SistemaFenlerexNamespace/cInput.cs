using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Teclado, mando y ratón, leídos una vez por frame. Una pulsación cuenta solo en el frame en
    /// que empieza, y todas las preguntas de ese frame reciben la misma respuesta. Reset bloquea
    /// las pulsaciones un rato tras un cambio de pantalla.
    /// </summary>
    public class cInput
    {
        private cBase dBase;

        private KeyboardState tecladoActual, tecladoAnterior;
        private GamePadState mandoActual, mandoAnterior;
        private MouseState ratonActual, ratonAnterior;

        private float tiempoBloqueoBotones = 0;
        private float tiempoBloqueoDirecciones = 0;

        public cInput(cBase dBase)
        {
            this.dBase = dBase;
        }

        public void Update()
        {
            float segundos = dBase.LastMilliseconds / 1000f;
            tiempoBloqueoBotones = MathHelper.Max(0, tiempoBloqueoBotones - segundos);
            tiempoBloqueoDirecciones = MathHelper.Max(0, tiempoBloqueoDirecciones - segundos);

            tecladoAnterior = tecladoActual;
            mandoAnterior = mandoActual;
            ratonAnterior = ratonActual;
            tecladoActual = Keyboard.GetState();
            mandoActual = GamePad.GetState(PlayerIndex.One);
            ratonActual = dBase.Game.IsActive ? Mouse.GetState() : new MouseState();
        }

        /// <summary>
        /// Bloquea los botones durante tiempoBotones segundos y las direcciones durante
        /// tiempoDirecciones segundos.
        /// </summary>
        public void Reset(float tiempoBotones, float tiempoDirecciones)
        {
            tiempoBloqueoBotones = tiempoBotones;
            tiempoBloqueoDirecciones = tiempoDirecciones;
        }

        #region BOTONES
        public bool GetButtonPressedAS(cPad boton)
        {
            if (tiempoBloqueoBotones > 0) return false;
            switch (boton)
            {
                case cPad.A: return Apretado(Keys.Space, Buttons.A);
                case cPad.B: return Apretado(Keys.Back, Buttons.B);
                case cPad.X: return Apretado(Keys.X, Buttons.X);
                case cPad.Y: return Apretado(Keys.Y, Buttons.Y);
                case cPad.Start: return Apretado(Keys.Enter, Buttons.Start);
                case cPad.Back: return Apretado(Keys.Escape, Buttons.Back);
                default: return false;
            }
        }

        public bool BackApretadoEnPhone
        {
            get { return GetButtonPressedAS(cPad.Back); }
        }

        /// <summary>
        /// Clic izquierdo que empieza en este frame dentro del rectángulo, en píxeles.
        /// </summary>
        public bool ClicDentro(Rectangle rectangulo)
        {
            return tiempoBloqueoBotones <= 0
                && ratonActual.LeftButton == ButtonState.Pressed && ratonAnterior.LeftButton == ButtonState.Released
                && rectangulo.Contains(ratonActual.Position);
        }
        #endregion

        #region DIRECCIONES
        public bool IzquierdaApretada
        {
            get { return tiempoBloqueoDirecciones <= 0 && Apretado(Keys.Left, Buttons.DPadLeft, Buttons.LeftThumbstickLeft); }
        }

        public bool DerechaApretada
        {
            get { return tiempoBloqueoDirecciones <= 0 && Apretado(Keys.Right, Buttons.DPadRight, Buttons.LeftThumbstickRight); }
        }
        #endregion

        private bool Apretado(Keys tecla, params Buttons[] botones)
        {
            if (tecladoActual.IsKeyDown(tecla) && tecladoAnterior.IsKeyUp(tecla)) return true;
            foreach (Buttons boton in botones)
                if (mandoActual.IsButtonDown(boton) && mandoAnterior.IsButtonUp(boton)) return true;
            return false;
        }
    }
}
