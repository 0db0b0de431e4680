/*
 * Boots the shared test game through press start into the world menu and checks the state it lands
 * in: the menu is active, five worlds are listed and the press-start background is faded to 0.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MegaUP.Tests
{
    public class ArranqueTests
    {
        [Fact]
        public void ElJuegoLlegaAlMenuDeMundosConSusCincoMundos()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();

            Assert.Equal("menuMundo", juego.Estado);
            Assert.Equal(5, ((List<cMundoGenericoExtendido>)juego.Privado("listaMundos")).Count);
            Assert.Equal(0f, juego.Base.Common.fondoPressStart.Fading);
        }
    }
}
