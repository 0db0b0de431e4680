/*
 * Checks trial mode: the notice background drops in about 40 seconds into a run and leaves when a
 * new run starts, and the purchase button keeps the game in trial mode.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MegaUP.Tests
{
    public class TrialTests
    {
        [Fact]
        public void ElAvisoDeLaPruebaEntraALos40SegundosYUnaPartidaNuevaLoQuita()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            Assert.Equal(640f, juego.Base.FondoLimitacionTrialMode.Position2DY);

            // The notice is parked at 640; 38 s in 0.1 s steps leave it there, and 2.5 s more
            // bring it to 128 - 512.
            juego.Avanzar(38f, 0.1f);
            Assert.Equal(640f, juego.Base.FondoLimitacionTrialMode.Position2DY);
            juego.Avanzar(2.5f, 0.1f);
            Assert.Equal(128 - 512, juego.Base.FondoLimitacionTrialMode.Position2DY);

            // The run may already have crashed by then; X from the results starts a new one, which
            // moves the notice back to 640.
            if (juego.EstadoPartida != "resumen") juego.JugarHastaElResumen();
            juego.Avanzar(1.2f);
            juego.Pulsar(Keys.X);
            juego.Avanzar(0.5f);
            Assert.Equal(640f, juego.Base.FondoLimitacionTrialMode.Position2DY);
        }

        [Fact]
        public void ComprarDejaElJuegoEnModoDePrueba()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            Assert.Equal(1f, juego.Base.Common.botonPurchase.Fading);

            juego.Pulsar(Keys.X);
            juego.Avanzar(1.2f);

            Assert.True(Guide.IsTrialMode);
            Assert.True(juego.Base.GuideIsTrialModeWithTimer);
            Assert.Equal(1f, juego.Base.Common.botonPurchase.Fading);
        }
    }
}
