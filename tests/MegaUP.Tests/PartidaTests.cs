/*
 * Plays runs on the play card of the shared test game. The tests cover the start, a crash ending
 * on the results screen, jumping, picking up a coin, pausing and leaving a pause, and starting
 * again or going back from the results. The car drives on without input until it crashes, and
 * JugarHastaElResumen waits for that.
 */
using System.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using LOGICA_NAMESPACE;
using SistemaFenlerexNamespace;
using Xunit;

namespace MegaUP.Tests
{
    public class PartidaTests
    {
        [Fact]
        public void UnChoqueTerminaLaPartidaEnElResumenConLasPuntuaciones()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            // Right after the start cover has gone the run is still "parado"; a second later
            // distance has grown and the HUD shows the uploaded-megabytes text.
            Assert.Equal("parado", juego.EstadoPartida);
            juego.Avanzar(1f);
            Assert.True(juego.Base.DistanciaActualRecorrida > 0);
            Assert.Contains("FILES UPLOADED, MB: ", ((cTexto2D)juego.Privado("textoInformacionEnJuego")).Texto);

            juego.JugarHastaElResumen();

            Assert.True(juego.Base.Personaje.Muerto);
            // An offsetResumen of 0 means the results panel has no offset left, and its first
            // column starts with the top score.
            Assert.Equal(0f, (float)juego.Privado("offsetResumen"));
            Assert.StartsWith("1. NubeVeloz  3700\n", ((cTexto2D)juego.Privado("contenedorTextoResumenA")).Texto);
        }

        [Fact]
        public void SoloSeSaltaDesdeElSuelo()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            cPersonajePrincipal personaje = juego.Base.Personaje;
            Assert.Equal(0f, personaje.AlturaActual);

            // After a jump, 0.45 s later the car is expected to be in the air, above 0 and below
            // 90.
            juego.Pulsar(Keys.Space);
            juego.Avanzar(0.45f);
            float alturaBajando = personaje.AlturaActual;
            Assert.True(alturaBajando > 0 && alturaBajando < 90);

            // A second Space while airborne must not jump again: height keeps dropping from what
            // it was.
            juego.Pulsar(Keys.Space);
            Assert.True(personaje.AlturaActual < alturaBajando);

            // A second later it has landed at 0, and from the ground Space lifts it again.
            juego.Avanzar(1f);
            Assert.Equal(0f, personaje.AlturaActual);
            juego.Pulsar(Keys.Space);
            Assert.True(personaje.AlturaActual > 0);
        }

        [Fact]
        public void UnaMonedaCogidaSumaUnMegaExtraUnaSolaVez()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            Assert.Equal(0, juego.Base.ExtraMegas);

            // A coin is put where the car is, as the obstacle manager would place one.
            object manejador = cJuegoDePrueba.Campo(juego.Base.Planeta, typeof(cPlaneta), "manejadorObstaculos");
            cMoneda moneda = (cMoneda)((IList)cJuegoDePrueba.Campo(manejador, manejador.GetType(), "listaMonedas"))[0];
            typeof(cMoneda).GetField("activa", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(moneda, true);
            typeof(cMoneda).GetField("OffsetY", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(moneda, 0f);
            ((cObjeto3D)cJuegoDePrueba.Campo(moneda, typeof(cMoneda), "monedaObstaculo")).Position = juego.Base.Personaje.WorldPosition * Vector3.UnitX;

            // One frame picks the coin up, giving one extra megabyte and the coin sound; three
            // more frames must not count it again.
            juego.Avanzar(cJuegoDePrueba.FRAME);
            Assert.Equal(1, juego.Base.ExtraMegas);
            Assert.True(juego.Base.SonidoMoneda.IsPlaying);
            juego.Avanzar(cJuegoDePrueba.FRAME * 3);
            Assert.Equal(1, juego.Base.ExtraMegas);
        }

        [Fact]
        public void LaPausaParaLaDistanciaYContinuarLaSigue()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();

            juego.Pulsar(Keys.Enter);
            Assert.True(juego.Base.EnPausa);
            float distancia = juego.Base.DistanciaActualRecorrida;
            // While paused, a full second adds no distance; Space resumes, and half a second then
            // moves the distance on.
            juego.Avanzar(1f);
            Assert.Equal(distancia, juego.Base.DistanciaActualRecorrida);

            juego.Pulsar(Keys.Space);
            Assert.False(juego.Base.EnPausa);
            juego.Avanzar(0.5f);
            Assert.True(juego.Base.DistanciaActualRecorrida > distancia);
        }

        [Fact]
        public void BackEnLaPausaTerminaLaPartidaEnElResumen()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            juego.Pulsar(Keys.Enter);
            juego.Avanzar(0.5f);

            // Back pressed from the pause, after half a second, ends the run on the results
            // screen.
            juego.Pulsar(Keys.Back);

            Assert.Equal("resumen", juego.EstadoPartida);
        }

        [Fact]
        public void EnElResumenBackVuelveAlMenuYSiguienteEmpiezaOtraPartida()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            juego.JugarHastaElResumen();

            // X on the results starts another run; 2.2 s covers the change into playing, with the
            // run "parado" and the car alive again.
            juego.Pulsar(Keys.X);
            juego.Avanzar(2.2f);
            Assert.Equal("jugando", juego.Estado);
            Assert.Equal("parado", juego.EstadoPartida);
            Assert.False(juego.Base.Personaje.Muerto);

            juego.JugarHastaElResumen();
            // Back on the second results screen returns to the world menu.
            juego.Pulsar(Keys.Back);
            Assert.Equal("menuMundo", juego.Estado);
        }
    }
}
