/*
 * Checks engine pieces the game's screens rely on: how cInput reports a held key as a press, how
 * cSpline moves along its points, and how cFondo fading and cTimer advance with frame time and
 * clamp. Fading and timer are stepped alongside real frames of the shared test game.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MegaUP.Tests
{
    /// <summary>
    /// Rules of the engine that the jobs rest on.
    /// </summary>
    public class MotorTests
    {
        [Fact]
        public void UnaPulsacionCuentaUnaVezIgualParaTodoElFrameYResetLaBloquea()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            cInput input = juego.Base.Input;

            // Y does nothing in the world menu.
            juego.Mantener(Keys.Y, true);
            juego.Avanzar(cJuegoDePrueba.FRAME);
            // Asking twice in the same frame reports the press both times, so reading it does not
            // consume it; a button not held stays false.
            Assert.True(input.GetButtonPressedAS(cPad.Y));
            Assert.True(input.GetButtonPressedAS(cPad.Y));
            Assert.False(input.GetButtonPressedAS(cPad.X));
            // One frame later the key is still held but no longer counts as a press.
            juego.Avanzar(cJuegoDePrueba.FRAME);
            Assert.False(input.GetButtonPressedAS(cPad.Y));
            juego.Mantener(Keys.Y, false);

            // After Reset(0.25f, 0.3f) a press in the next frame is not reported, while one made
            // after a further 0.25 seconds is.
            input.Reset(0.25f, 0.3f);
            juego.Mantener(Keys.Y, true);
            juego.Avanzar(cJuegoDePrueba.FRAME);
            Assert.False(input.GetButtonPressedAS(cPad.Y));
            juego.Mantener(Keys.Y, false);
            juego.Avanzar(0.25f);
            juego.Mantener(Keys.Y, true);
            juego.Avanzar(cJuegoDePrueba.FRAME);
            Assert.True(input.GetButtonPressedAS(cPad.Y));
            juego.Mantener(Keys.Y, false);
        }

        [Fact]
        public void LaSplineVuelveAEmpezarConUpdateYSeParaAlFinalConUpdateUntilEnd()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            cSpline spline = new cSpline(juego.Base);
            spline.AddPoint(Vector3.Zero, false);
            spline.AddPoint(10 * Vector3.UnitX, false);
            spline.AddPoint(20 * Vector3.UnitX, false);

            // With points at X 0, 10 and 20, Update(100) is expected at the middle point;
            // Update(150) afterwards lands between 1 and 9, so Update starts over from the
            // beginning.
            spline.Update(100);
            Assert.Equal(10f, spline.GetActualPoint().X, 3);
            spline.Update(150);
            Assert.InRange(spline.GetActualPoint().X, 1f, 9f);

            // UpdateUntilEnd instead stops on the last point, X 20, and Restart returns to the
            // origin.
            spline.UpdateUntilEnd(1000);
            Assert.Equal(20f, spline.GetActualPoint().X, 3);
            spline.Restart();
            Assert.Equal(Vector2.Zero, spline.GetActualPoint2D());
        }

        [Fact]
        public void ElFadingAvanzaPorSegundoYNoPasaDeSusLimites()
        {
            cJuegoDePrueba juego = cJuegoDePrueba.Arrancar();
            juego.IrAlMenu();
            cFondo fondo = new cFondo(juego.Base, "blanco", new Vector2(512, -384), new Vector2(100, 100), cPrefijo.cTipoPrefijo.NINGUNO);
            cTimer temporizador = new cTimer(juego.Base);
            fondo.Fading = 0;
            temporizador.ActualTime = 0.5f;

            // 15 frames of 1/60 s make 0.25 s: fading at 2 per second goes from 0 to 0.5, and the
            // 0.5 s timer still has 0.25 s left.
            for (int i = 0; i < 15; i++)
            {
                juego.Avanzar(cJuegoDePrueba.FRAME);
                fondo.IncrementarFading(2);
                temporizador.Update();
            }
            Assert.Equal(0.5f, fondo.Fading, 3);
            Assert.False(temporizador.GetZero());

            // 60 more frames add 1 s: fading would reach 2.5 but holds at 1, and the timer reaches
            // zero.
            for (int i = 0; i < 60; i++)
            {
                juego.Avanzar(cJuegoDePrueba.FRAME);
                fondo.IncrementarFading(2);
                temporizador.Update();
            }
            Assert.Equal(1f, fondo.Fading);
            Assert.True(temporizador.GetZero());

            // Lowering MaxFading below the current value pulls Fading down to 0.3; a huge
            // decrement stops at 0.
            fondo.MaxFading = 0.3f;
            Assert.Equal(0.3f, fondo.Fading);
            fondo.DecrementarFading(1000);
            Assert.Equal(0f, fondo.Fading);
        }
    }
}
