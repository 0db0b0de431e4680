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
    /// The game as Program builds it (MainGame, which makes MegaUPGame in LoadContent), stepped
    /// frame by frame with a game time of our own, and a keyboard whose keys the test holds
    /// down. MonoGame's SDL window cannot be made twice in one process, so the tests share one
    /// MainGame, and each test, or each start of the program again, runs its LoadContent anew on
    /// freshly loaded content. Each test keeps its saved files in a folder of its own
    /// (LocalApplicationData = XDG_DATA_HOME).
    /// </summary>
    public class cJuegoDePrueba : MainGame
    {
        public const float FRAME = 1 / 60f;

        private static cJuegoDePrueba instancia;
        private static List<Keys> teclas = new List<Keys>();
        private TimeSpan total = TimeSpan.Zero;
        private int numFrame = 0;

        public string CarpetaDatos { get; private set; }

        private cJuegoDePrueba()
        {
        }

        /// <summary>
        /// The program started with its saved files in carpetaDatos (a new empty folder if null).
        /// </summary>
        public static cJuegoDePrueba Arrancar(string carpetaDatos = null)
        {
            string carpeta = carpetaDatos ?? Path.Combine(Path.GetTempPath(), "MegaUP.Tests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", carpeta);
            teclas.Clear();
            if (instancia == null)
            {
                instancia = new cJuegoDePrueba();
                instancia.RunOneFrame();
                typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { teclas });
            }
            else
            {
                typeof(Game).GetField("_shouldExit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(instancia, false);
                instancia.Content.Unload();
                instancia.LoadContent();
            }
            instancia.CarpetaDatos = carpeta;
            return instancia;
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
        /// <summary>
        /// Moves the world menu by one card a press (Left brings in the card on the left) and
        /// opens the centred one with Space.
        /// </summary>
        public void AbrirTarjeta(int pulsacionesIzquierda)
        {
            for (int i = 0; i < pulsacionesIzquierda; i++)
            {
                Pulsar(Keys.Left);
                Avanzar(1f);
            }
            Pulsar(Keys.Space);
        }

        /// <summary>
        /// From the world menu, a run on the play card, once the start cover has gone.
        /// </summary>
        public void EmpezarPartida()
        {
            AbrirTarjeta(0);
            Avanzar(1.2f);
        }

        /// <summary>
        /// Drives on without jumping until the car crashes and the results screen has come in.
        /// </summary>
        public void JugarHastaElResumen()
        {
            for (int i = 0; i < 240 && EstadoPartida != "resumen"; i++)
                Avanzar(0.5f);
            Assert.Equal("resumen", EstadoPartida);
            Avanzar(2.2f);
        }

        /// <summary>
        /// The same program started again on the same saved files.
        /// </summary>
        public cJuegoDePrueba Reiniciar()
        {
            cJuegoDePrueba juego = Arrancar(CarpetaDatos);
            juego.IrAlMenu();
            return juego;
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

        /// <summary>
        /// Whether the game has asked MonoGame to end (Game.Exit).
        /// </summary>
        public bool SalidaPedida
        {
            get { return (bool)Campo(this, typeof(Game), "_shouldExit"); }
        }

        public static object Campo(object objeto, Type tipo, string nombre)
        {
            return tipo.GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objeto);
        }
        #endregion
    }
}
