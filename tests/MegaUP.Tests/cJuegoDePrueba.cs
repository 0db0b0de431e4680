using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MainNamespace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MegaUP.Tests
{
    /// <summary>
    /// The game as Program builds it (MainGame, which makes MegaUPGame), stepped frame by frame
    /// with a game time of our own, and a keyboard whose keys the test holds down. Each game
    /// keeps its saved files in a folder of its own (LocalApplicationData = XDG_DATA_HOME).
    /// </summary>
    public class cJuegoDePrueba : MainGame
    {
        public const float FRAME = 1 / 60f;

        private static List<Keys> teclas;
        private TimeSpan total = TimeSpan.Zero;
        private int numFrame = 0;

        public readonly string CarpetaDatos;

        public cJuegoDePrueba(string carpetaDatos = null)
        {
            CarpetaDatos = carpetaDatos ?? Path.Combine(Path.GetTempPath(), "MegaUP.Tests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", CarpetaDatos);
            RunOneFrame();
            teclas = new List<Keys>();
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { teclas });
        }

        #region FRAMES
        /// <summary>
        /// Runs frames of paso seconds; one frame in ten is also drawn (drawing a run under
        /// llvmpipe takes a tenth of a second a frame).
        /// </summary>
        public void Avanzar(float segundos, float paso = FRAME)
        {
            for (float t = 0; t < segundos; t += paso)
            {
                TimeSpan elapsed = TimeSpan.FromSeconds(paso);
                total += elapsed;
                GameTime gameTime = new GameTime(total, elapsed);
                Update(gameTime);
                if (numFrame++ % 10 == 0) Draw(gameTime);
            }
        }

        /// <summary>
        /// One frame with the key down, then one with it up.
        /// </summary>
        public void Pulsar(Keys tecla)
        {
            teclas.Add(tecla);
            Avanzar(FRAME);
            teclas.Remove(tecla);
            Avanzar(FRAME);
        }

        public void Mantener(Keys tecla, bool abajo)
        {
            if (abajo) teclas.Add(tecla); else teclas.Remove(tecla);
        }

        /// <summary>
        /// From the start through the press-start screen (Enter) to the world menu, faded in.
        /// </summary>
        public void IrAlMenu()
        {
            Avanzar(0.5f);
            Pulsar(Keys.Enter);
            Avanzar(1.5f);
        }
        #endregion

        #region ESTADO
        public MegaUPGame SubJuego
        {
            get { return (MegaUPGame)Campo(this, typeof(MainGame), "MegaUPGame"); }
        }

        public cBaseExtendida Base
        {
            get { return (cBaseExtendida)Campo(SubJuego, typeof(cSubGamePlantilla), "dBase"); }
        }

        /// <summary>
        /// A private field of MegaUPGame, such as its state.
        /// </summary>
        public object Privado(string nombre)
        {
            return Campo(SubJuego, typeof(MegaUPGame), nombre);
        }

        public string Estado
        {
            get { return Privado("estadoJuegoActual").ToString(); }
        }

        public string EstadoPartida
        {
            get { return Privado("estadoPartidaActual").ToString(); }
        }

        public static object Campo(object objeto, Type tipo, string nombre)
        {
            return tipo.GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
        }
        #endregion
    }
}
