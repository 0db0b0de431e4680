/*
 * Checks achievements through the running game. Achievement 4 (index 3) unlocks once the kilometre
 * total passes 100 and stays unlocked after a restart on the same saved files. Achievement 22
 * (index 21) needs every earlier one. A hidden achievement's line changes once it is unlocked.
 * Unlocking is faked with Desbloquear, then a frame is run so the manager sees it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MegaUP.Tests
{
    public class LogrosTests
    {
        [Fact]
        public void ElLogro4SeDesbloqueaAlPasarDe100YSigueAsiTrasGuardarYLeer()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            List<cLogroGenerico> logros = juego.SubJuego.LogroManager.ListaLogros;
            Assert.Equal(31, logros.Count);
            // What earlier runs had added up to.
            juego.Base.NumKilometrosRecorridosDesdeElPrincipio = 99;
            juego.EmpezarPartida();
            Assert.False(logros[3].Activado);

            juego.JugarHastaElResumen();
            // From 99, one run only needs a single kilometre to take the total past 100 and unlock
            // index 3.
            Assert.True(juego.Base.NumKilometrosRecorridosDesdeElPrincipio >= 100);
            Assert.True(logros[3].Activado);
            cLogroManager manejador = juego.SubJuego.LogroManager;
            Assert.Equal("Achievement unlocked: Pick more than 100 stars", ((cTexto2D)cJuegoDePrueba.Campo(manejador, typeof(cLogroManager), "textoAviso")).Texto);
            // Back leaves the results, so Reiniciar boots the program again on this test's data
            // folder and reads the achievements back from disk.
            juego.Pulsar(Keys.Back);

            juego = juego.Reiniciar();
            logros = juego.SubJuego.LogroManager.ListaLogros;
            Assert.Equal(31, logros.Count);
            Assert.True(logros[3].Activado);
            // The next one, index 4, staying locked shows that the reload switched on nothing
            // beyond what was saved.
            Assert.False(logros[4].Activado);
        }

        [Fact]
        public void ElLogro22SoloSeDesbloqueaConTodosLosAnteriores()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            List<cLogroGenerico> logros = juego.SubJuego.LogroManager.ListaLogros;
            // The ones after it stay locked.
            for (int i = 1; i < 21; i++)
                Desbloquear(logros[i]);

            juego.Avanzar(cJuegoDePrueba.FRAME);
            Assert.False(logros[21].Activado);

            Desbloquear(logros[0]);
            juego.Avanzar(cJuegoDePrueba.FRAME);
            Assert.True(logros[21].Activado);
        }

        [Fact]
        public void UnLogroOcultoNoEnsenaSuTextoMientrasEstaBloqueado()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            cLogroManager manejador = juego.SubJuego.LogroManager;
            cLogroGenerico oculto = manejador.ListaLogros[22];

            Assert.Equal("[ ] ???", manejador.GetLinea(oculto));
            Desbloquear(oculto);
            Assert.StartsWith("[X] ", manejador.GetLinea(oculto));
            Assert.DoesNotContain("???", manejador.GetLinea(oculto));
        }

        private static void Desbloquear(cLogroGenerico logro)
        {
            typeof(cLogroGenerico).GetProperty("Activado").SetValue(logro, true);
        }
    }
}
