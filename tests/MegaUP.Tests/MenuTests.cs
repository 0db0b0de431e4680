/*
 * Drives the world menu and the screens behind its cards with the keyboard. The arrows move the
 * menu and Space opens the centred card, leading to the scores and options screens; Escape goes
 * back to press start and then exits, and the menu stops at its ends. Across these tests the
 * number of Left presses picks the card: 0 play, 1 options, 2 achievements, 3 scores.
 */
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MegaUP.Tests
{
    public class MenuTests
    {
        [Fact]
        public void LasFlechasMuevenElMenuYEspacioAbreLaTarjetaCentrada()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            Assert.Equal(0, juego.Base.indiceMundoActual);

            // Two Left presses, each followed by a second to settle, are expected to leave index 1
            // with no offset left to travel.
            juego.AbrirTarjeta(2);

            Assert.Equal(1, juego.Base.indiceMundoActual);
            Assert.Equal(0f, juego.Base.OffsetRestanteParaObjetivoMenu);
            Assert.Equal("logros", juego.Estado);
        }

        [Fact]
        public void LaPantallaDePuntuacionesMuestraLaListaYBackVuelveAlMenu()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.AbrirTarjeta(3);
            Assert.Equal("score", juego.Estado);
            // 1.2 seconds lets the scores screen fade in fully, which the Fading check of 1 below
            // relies on.
            juego.Avanzar(1.2f);

            cTexto2D texto = Pantalla(juego, "pantallaScores");
            Assert.StartsWith("1. NubeVeloz  3700\n2. ByteRunner  3454\n", texto.Texto);
            Assert.Equal(1f, texto.Fading);

            juego.Pulsar(Keys.Back);
            Assert.Equal("menuMundo", juego.Estado);
        }

        [Fact]
        public void UnaOpcionSeGuardaYSeLeeAlArrancarOtraVez()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.AbrirTarjeta(1);
            Assert.Equal("opciones", juego.Estado);
            juego.Avanzar(1.2f);
            // Space on the options screen switches music off and leaves effects on.
            juego.Pulsar(Keys.Space);
            Assert.False(juego.Base.MusicaActivada);
            Assert.True(juego.Base.EfectosActivados);

            // Reiniciar boots again on the same data folder, so the values below come from the
            // saved options.
            juego = juego.Reiniciar();
            Assert.False(juego.Base.MusicaActivada);
            Assert.True(juego.Base.EfectosActivados);
        }

        [Fact]
        public void UnaPantallaNoAtiendeSusBotonesHastaVerseEntera()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.AbrirTarjeta(1);
            // These presses arrive before the options screen has faded in, so neither the music
            // toggle nor Back is expected to act.
            juego.Pulsar(Keys.Space);
            juego.Pulsar(Keys.Back);

            Assert.True(juego.Base.MusicaActivada);
            Assert.Equal("opciones", juego.Estado);
        }

        [Fact]
        public void EscapeEnElMenuLlevaAPressStartYOtraVezCierraElJuego()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.Pulsar(Keys.Escape);
            juego.Avanzar(0.6f);
            Assert.Equal(1f, juego.Base.Common.fondoPressStart.Fading);

            // In press start the arrows do not move the menu.
            juego.Pulsar(Keys.Left);
            juego.Avanzar(1f);
            Assert.Equal(0f, juego.Base.DesplazamientoActualMenu);
            Assert.False(juego.SalidaPedida);

            // The second Escape, now from press start, asks MonoGame to exit, which SalidaPedida
            // reads from Game._shouldExit.
            juego.Pulsar(Keys.Escape);
            Assert.True(juego.SalidaPedida);
        }

        [Fact]
        public void ElMenuNoPasaDeSusLimites()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.Pulsar(Keys.Right);
            juego.Avanzar(1f);
            Assert.Equal(0f, juego.Base.DesplazamientoActualMenu);

            // Six Left presses, 0.4 seconds apart, are more than the menu has steps; after a
            // second to settle the offset is expected to stop at 2048 with index 3.
            for (int i = 0; i < 6; i++)
            {
                juego.Pulsar(Keys.Left);
                juego.Avanzar(0.4f);
            }
            juego.Avanzar(1f);
            Assert.Equal(2048f, juego.Base.DesplazamientoActualMenu);
            Assert.Equal(3, juego.Base.indiceMundoActual);
        }

        /// <summary>
        /// Reads a screen object by field name from cSubGamePlantilla, then its Texto field through
        /// the object's runtime type, so one helper serves any screen that has such a field.
        /// </summary>
        internal static cTexto2D Pantalla(cJuegoDePrueba juego, string nombre)
        {
            object pantalla = cJuegoDePrueba.Campo(juego.SubJuego, typeof(cSubGamePlantilla), nombre);
            return (cTexto2D)cJuegoDePrueba.Campo(pantalla, pantalla.GetType(), "Texto");
        }
    }
}
