/*
 * Checks what a run leaves on disk across restarts on the same data folder: a submitted score in
 * the score list, the total kilometres and best distance in the saved game, and erasing the data
 * from the options screen.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MegaUP.Tests
{
    public class PuntuacionesYFicherosTests
    {
        [Fact]
        public void LaPuntuacionDeUnaPartidaQuedaEnSuSitioTrasArrancarOtraVez()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            // The best distance so far, as a saved game may hold it: it is what a run submits.
            juego.Base.DistanciaMaximaRecorrida = 2000;
            juego.JugarHastaElResumen();
            juego.Pulsar(Keys.Back);

            juego = juego.Reiniciar();
            juego.AbrirTarjeta(3);
            juego.Avanzar(1.2f);

            string lista = MenuTests.Pantalla(juego, "pantallaScores").Texto;
            // 2000 lands fifth, under Environment.UserName, between 2454 and 1890, and the list
            // still ends at the tenth entry.
            Assert.Contains("4. SkyPacket  2454\n5. " + Environment.UserName + "  2000\n6. DataDrifter  1890\n", lista);
            Assert.EndsWith("10. PixelCloud  333\n", lista);
        }

        [Fact]
        public void LaPartidaGuardadaConservaElTotalYLaMejorDistancia()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            juego.JugarHastaElResumen();
            int total = juego.Base.NumKilometrosRecorridosDesdeElPrincipio;
            int mejor = (int)juego.Base.DistanciaMaximaRecorrida;
            // The folder is new, so after one run the total equals this run's distance truncated
            // to int.
            Assert.Equal((int)juego.Base.DistanciaActualRecorrida, total);
            Assert.True(mejor > 0);
            juego.Pulsar(Keys.Back);

            juego = juego.Reiniciar();

            Assert.Equal(total, juego.Base.NumKilometrosRecorridosDesdeElPrincipio);
            Assert.Equal(mejor, juego.Base.DistanciaMaximaRecorrida);
            // After the restart, the menu label shows the saved best distance as text.
            Assert.Equal(mejor.ToString(), ((cTexto2D)juego.Privado("textoDistanciaMaximaRecorridaMenu")).Texto);
        }

        [Fact]
        public void BorrarLosDatosGuardadosDejaCerosEnElDisco()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            juego.EmpezarPartida();
            juego.JugarHastaElResumen();
            juego.Pulsar(Keys.Back);
            string partida = Path.Combine(juego.CarpetaDatos, "MegaUPContainer_0999", "MegaUP_0999.savegame");
            // After a run, the save file holds something other than eight zero bytes.
            Assert.NotEqual(new byte[8], File.ReadAllBytes(partida));

            juego.Avanzar(0.5f);
            juego.AbrirTarjeta(1);
            juego.Avanzar(1.2f);
            // On the options card, once it has faded in, X erases the data, and the file then
            // holds eight zero bytes.
            juego.Pulsar(Keys.X);

            Assert.Equal(new byte[8], File.ReadAllBytes(partida));
        }
    }
}
