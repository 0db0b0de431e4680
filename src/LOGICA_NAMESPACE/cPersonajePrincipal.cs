/*
 * Drives the player character: a driving avatar, a car mesh and the van placed beside them. Each
 * frame UpdateMovimiento sets the shared scroll speed from the distance travelled, moves the jump
 * height, reads the jump button, and updates the distance records and fuel. It then rebuilds the
 * avatar and van matrices and picks the animation. Matar switches the vehicle to muerto, which
 * stops the scroll and starts a death timer; Muerto reports true only once that timer runs out.
 * Height is AlturaActual, from jumping and gravity, plus vueloActual, which is clamped to 0..130.
 */
using System;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace LOGICA_NAMESPACE
{
    public class cPersonajePrincipal
    {
        public enum cVehiculo
        {
            muerto,
            coche,
        }

        private enum cEstado
        {
            enMovimiento,
        }

        /// <summary>
        /// This is zero per millisecond, so GestionarFuel leaves the amount unchanged and fuel
        /// changes only through AnadirFuel.
        /// </summary>
        private const float VELOCIDAD_PERDIDA_FUEL = 0f;

        /// <summary>
        /// Shared by all instances and never reset; the first instance created gets Index 0, which
        /// is what EsPrincipal checks.
        /// </summary>
        private static int _INDEX;

        public int Index;

        private cEstado estado;

        private cBaseExtendida dBaseExtendida;

        public float ContadorMovimiento;

        private bool saltar;

        public float AlturaActual;

        public float gravedadActual;

        private float vueloActual;

        private float aceleracionSubida;

        private float aceleracionBajada;

        private cTimer temporizadorAntesDeProximaRecargarDeFuel;

        private cSpline splinePorMuerte;

        private cTimer temporizadorPorMuerte;

        private cAvatarExtendido avatar;

        private float cantidadFuel;

        private cObjeto3D coche;

        private cSpline splineFurgoneta;

        private cTimer temporizadorAntesDeDejarDeVolar;

        private cVehiculo vehiculo = cVehiculo.coche;

        /// <summary>
        /// Ceiling for AlturaActual during a rising jump; PegarSalto replaces it with its argument.
        /// </summary>
        private float aturaMaximaActual = 20;

        private float aceleracionMaxima = 0.24f;

        private float rotacionPorMuerte = 90;

        public cPersonajePrincipal(cBaseExtendida dBaseExtendida, string nombrePadre)
        {
            Index = _INDEX; _INDEX++;
            this.dBaseExtendida = dBaseExtendida;

            coche = new cObjeto3D(dBaseExtendida, "Mallas/coche", cObjeto3D.cTipoRender.normal, cObjeto3D.cTipoPhy.NoPhy);
            coche.AutoLocalWorld = false;
            coche.LightEnabled = false;
            coche.Position = Vector3.UnitY;
            coche.Scale = 0.0005f * Vector3.One;

            temporizadorAntesDeProximaRecargarDeFuel = new cTimer(dBaseExtendida);

            avatar = new cAvatarExtendido(dBaseExtendida, nombrePadre);

            splinePorMuerte = new cSpline(dBaseExtendida);
            splinePorMuerte.AddPoint(Vector3.Zero, false);
            splinePorMuerte.AddPoint(new Vector3(0.5f, 0.3f, 0.2f), false);
            splinePorMuerte.AddPoint(new Vector3(-0.2f, 0.7f, 0.7f), false);
            splinePorMuerte.AddPoint(new Vector3(0.2f, 0.5f, 0.7f), false);
            splinePorMuerte.AddPoint(new Vector3(0.5f, 0.3f, 0.5f), true);

            temporizadorPorMuerte = new cTimer(dBaseExtendida);

            splineFurgoneta = new cSpline(dBaseExtendida);
            splineFurgoneta.AddPoint(-0.165f * Vector3.UnitX, false);
            splineFurgoneta.AddPoint(-0.145f * Vector3.UnitX, false);
            splineFurgoneta.AddPoint(-0.165f * Vector3.UnitX, true);

            temporizadorAntesDeDejarDeVolar = new cTimer(dBaseExtendida);

            Reset();
        }

        public void Reset()
        {
            dBaseExtendida.Input.Reset(0.25f, 0.3f);

            coche.Position = 1 * Vector3.UnitY;

            estado = cEstado.enMovimiento;
            vehiculo = cVehiculo.coche;

            ContadorMovimiento = 0;
            AlturaActual = 0;
            gravedadActual = 0;
            saltar = false;

            temporizadorAntesDeDejarDeVolar.ActualTime = 0;

            rotacionPorMuerte = 0;
            splinePorMuerte.Restart();
            // Preloads the same 1.5 that Matar sets, so every death takes the same timer run
            // before Muerto turns true.
            temporizadorPorMuerte.ActualTime = 1.5f;

            cantidadFuel = 100;
        }

        public void CalcularWorlds()
        {
            // Avatar height is Y = 0.01 + 0.001 × (AlturaActual + vueloActual). A full 90-unit
            // jump with no flight gives 0.1, while X and Z stay at zero.
            avatar.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(90)) * Matrix.CreateScale(0.00015f) * Matrix.CreateTranslation(0.01f * Vector3.UnitY + 0.001f * (AlturaActual + vueloActual) * Vector3.UnitY);

            splineFurgoneta.Update(0.3f);

            // The van copies the avatar translation with Y zeroed, so it stays on the ground. It
            // then adds the spline offset, whose points sit at X -0.165 and -0.145, plus 0.01 on
            // Z.
            dBaseExtendida.FurgonetaNormal.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-90)) * Matrix.CreateScale(0.03f) * Matrix.CreateTranslation(avatar.LocalWorld.Translation * new Vector3(1, 0, 1) + splineFurgoneta.GetActualPoint() + 0.01f * Vector3.UnitZ);
            // Uses the same matrix as the van so the shadow mesh follows it exactly.
            dBaseExtendida.FurgonetaSombra.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-90)) * Matrix.CreateScale(0.03f) * Matrix.CreateTranslation(avatar.LocalWorld.Translation * new Vector3(1, 0, 1) + splineFurgoneta.GetActualPoint() + 0.01f * Vector3.UnitZ);
        }

        public void DrawSinAlpha()
        {
            if (DibujarPersonaje)
            {
                avatar.Draw();

                switch (vehiculo)
                {
                    case cVehiculo.muerto:
                        coche.Draw();
                        break;

                    case cVehiculo.coche:
                        coche.Draw();
                        break;
                }
            }
        }

        public void GenerateShadow(Matrix shadow)
        {
            avatar.GenerateShadow(shadow);
        }

        public void DrawConAlpha()
        {
        }

        public void DrawParticles()
        {
        }

        public void UpdateMovimiento(bool jugando)
        {
            // While paused nothing moves, including the matrices, the animation and the fuel
            // timer.
            if (dBaseExtendida.EnPausa)
            {
                return;
            }

            if (estado == cEstado.enMovimiento)
            {
                if (vehiculo != cVehiculo.muerto)
                {
                    // Speed ramps linearly with distance: factor = 2·d/13000 reaches 1 at d =
                    // 6500. For example, d = 3250 gives factor 0.5 and a speed of 0.00013 +
                    // 0.00039 = 0.00052. Past 6500 the speed stays at 0.00091.
                    float factor = 2 * (dBaseExtendida.DistanciaActualRecorrida / 13000f);
                    if (factor >= 1)
                    {
                        factor = 1;
                    }

                    float velocidad = 0.00013f + 0.00078f * factor;
                    if (velocidad > 6)
                    {
                        velocidad = 6;
                    }

                    dBaseExtendida.VelocidadDesplazamiento = velocidad;
                }
                else
                {
                    // A dead character stops the scroll, so obstacles that move by
                    // VelocidadDesplazamiento freeze.
                    dBaseExtendida.VelocidadDesplazamiento = 0;
                }

                GestionarSalto();
                MoverPersonaje(jugando);
                GestionarFuel();
            }

            CalcularWorlds();
            avatar.Update();
            ActualizarAnimacion();

            // The fuel cooldown ticks on every unpaused frame, whether or not the game is being
            // played.
            temporizadorAntesDeProximaRecargarDeFuel.Update();
        }

        private void GestionarSalto()
        {
            // Height rises while a jump is active or while the delay set by PegarSalto is still
            // counting; otherwise gravity pulls it down.
            if (!saltar && temporizadorAntesDeDejarDeVolar.GetZero())
            {
                // Gravity grows by 0.001 per ms, capped at 0.5, and height then falls by gravity ×
                // ms. At 16 ms, the first falling frame has gravity 0.016 and drops height by
                // 0.256.
                gravedadActual += 0.001f * dBaseExtendida.LastMilliseconds;
                if (gravedadActual >= 0.5f)
                {
                    gravedadActual = 0.5f;
                }

                AlturaActual -= gravedadActual * dBaseExtendida.LastMilliseconds;
                if (AlturaActual <= 0)
                {
                    AlturaActual = 0;
                }
            }
            else
            {
                // Rises 0.6 per ms, which is 9.6 per 16 ms frame, so a 90-unit jump tops out after
                // about ten frames; reaching the ceiling ends the jump.
                AlturaActual += 0.6f * dBaseExtendida.LastMilliseconds;
                if (AlturaActual >= aturaMaximaActual)
                {
                    AlturaActual = aturaMaximaActual;
                    saltar = false;
                }
            }
        }

        private void MoverPersonaje(bool jugando)
        {
            // Outside play, input, death motion and the distance counters are all skipped.
            if (!jugando)
            {
                return;
            }

            bool saltoPulsado = false;
            if (dBaseExtendida.Input.GetButtonPressedAS(cPad.A))
            {
                saltoPulsado = true;
            }

            switch (vehiculo)
            {
                case cVehiculo.muerto:
                    temporizadorPorMuerte.Update();
                    // While dead, the death timer runs down and the death spline advances until
                    // its end.
                    splinePorMuerte.UpdateUntilEnd(0.2f);
                    vueloActual -= aceleracionBajada * dBaseExtendida.LastMilliseconds;
                    break;

                case cVehiculo.coche:
                    if (saltoPulsado)
                    {
                        PegarSalto(90);
                    }

                    // Flight height decays by 0.16 per ms, but only once the post-jump delay has
                    // run out.
                    if (temporizadorAntesDeDejarDeVolar.GetZero())
                    {
                        vueloActual -= 0.16f * dBaseExtendida.LastMilliseconds;
                    }

                    temporizadorAntesDeDejarDeVolar.Update();
                    break;
            }

            // Flight height is clamped to 0..130 after either branch.
            if (vueloActual >= 130)
            {
                vueloActual = 130;
            }

            if (vueloActual <= 0)
            {
                vueloActual = 0;
            }

            if (vehiculo != cVehiculo.muerto)
            {
                // Added per frame rather than per ms: at speed 0.00013 each frame adds 0.065.
                ContadorMovimiento += 500 * dBaseExtendida.VelocidadDesplazamiento;
            }

            // The current distance only ever grows from this counter, and the best record adds
            // ExtraMegas on top.
            if (ContadorMovimiento > dBaseExtendida.DistanciaActualRecorrida)
            {
                dBaseExtendida.DistanciaActualRecorrida = ContadorMovimiento;
            }

            if (dBaseExtendida.DistanciaActualRecorrida + dBaseExtendida.ExtraMegas > dBaseExtendida.DistanciaMaximaRecorrida)
            {
                dBaseExtendida.DistanciaMaximaRecorrida = dBaseExtendida.DistanciaActualRecorrida + dBaseExtendida.ExtraMegas;
            }
        }

        public bool Muerto
        {
            // Needs both the dead state and the death timer having run down from 1.5, so this
            // turns true some time after Matar.
            get { return vehiculo == cVehiculo.muerto && temporizadorPorMuerte.GetZero(); }
        }

        private void ActualizarAnimacion()
        {
            switch (vehiculo)
            {
                case cVehiculo.muerto:
                    avatar.Muerto(false);
                    break;

                case cVehiculo.coche:
                    avatar.Conducir();
                    break;
            }
        }

        public bool Parado
        {
            get { return false; }
        }

        public void Matar(bool jugando)
        {
            // Only the first call has an effect; later hits while dead are ignored, so the sound
            // plays once.
            if (vehiculo != cVehiculo.muerto)
            {
                avatar.Muerto(true);
                rotacionPorMuerte = -90;
                temporizadorPorMuerte.ActualTime = 1.5f;
                vehiculo = cVehiculo.muerto;

                if (jugando)
                {
                    dBaseExtendida.SonidoExtra.Play();
                }
            }
        }

        public cObjeto3D VehiculoActual
        {
            get
            {
                switch (vehiculo)
                {
                    case cVehiculo.muerto:
                        return coche;

                    case cVehiculo.coche:
                        return coche;

                    default:
                        return coche;
                }
            }
        }

        public void QuitarLuz()
        {
            switch (vehiculo)
            {
                case cVehiculo.muerto:
                    coche.LuzMaxima = 0;
                    break;

                case cVehiculo.coche:
                    coche.LuzMaxima = 0;
                    break;
            }
        }

        private bool DibujarPersonaje
        {
            get { return true; }
        }

        public float CantidadFuel
        {
            get { return cantidadFuel; }
        }

        public bool EsPrincipal
        {
            get { return Index == 0; }
        }

        public void AnadirFuel(float cantidad, float timerAntesDeProximaRecarga)
        {
            // Fuel is added only once the cooldown has expired. Calls during the cooldown are
            // dropped, and each accepted call restarts the cooldown with the given time.
            if (temporizadorAntesDeProximaRecargarDeFuel.GetZero())
            {
                temporizadorAntesDeProximaRecargarDeFuel.ActualTime = timerAntesDeProximaRecarga;

                cantidadFuel += cantidad;
                // Capped at 100, so 90 plus 25 gives 100.
                if (cantidadFuel >= 100)
                {
                    cantidadFuel = 100;
                }
            }
        }

        private float AlturaTotal
        {
            get { return AlturaActual + vueloActual; }
        }

        public void PegarSalto(float alturaMaximaParaLanzar)
        {
            // Jumps only from the ground; both parts of the height are floored at 0, so this means
            // both are zero.
            if (AlturaTotal <= 0)
            {
                saltar = true;
                aturaMaximaActual = alturaMaximaParaLanzar;
                gravedadActual = 0;

                avatar.HacerPiruetaConduciendo();

                // The 0.25 delay keeps GestionarSalto in its rising branch and holds off the
                // flight decay in MoverPersonaje.
                temporizadorAntesDeDejarDeVolar.ActualTime = 0.25f;

                dBaseExtendida.SonidoSalto.Play();
            }
        }

        public Vector3 WorldPosition
        {
            // The avatar translation set by CalcularWorlds; obstacles measure collision against
            // it.
            get { return avatar.LocalWorld.Translation; }
        }

        private void GestionarFuel()
        {
            cantidadFuel -= VELOCIDAD_PERDIDA_FUEL * dBaseExtendida.LastMilliseconds;
            if (cantidadFuel <= 0)
            {
                cantidadFuel = 0;
            }
        }
    }
}
