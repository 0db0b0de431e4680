/*
 * Sets up a small, short-lived yellow particle effect by filling the ParticleSettings that
 * InitializeSettings receives: texture, a cap of 40 particles, lifetime, slow motion with no
 * gravity, spin and shrinking size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cFuegoJetpack : ParticleSystem3D
    {
        public cFuegoJetpack(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase, listaParticulas) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/polvo";
            settings.MaxParticles = 40;
            Vector3 tempMinColor = Color.Yellow.ToVector3();
            Vector3 tempMaxColor = Color.Yellow.ToVector3();            
            float tempAlpha = 1f;

            // Min and max colours are the same opaque yellow, so particles get no colour
            // variation.
            settings.MinColor = new Color(tempMinColor.X, tempMinColor.Y, tempMinColor.Z, tempAlpha);
            settings.MaxColor = new Color(tempMaxColor.X, tempMaxColor.Y, tempMaxColor.Z, tempAlpha);

            // Duration is drawn once, when the settings are built, somewhere between 0.1 and 0.2
            // seconds.
            settings.Duration = TimeSpan.FromSeconds(0.1f + 0.1f * (float)dBase.Random.NextDouble());

            settings.MinHorizontalVelocity = 0.01f;
            settings.MaxHorizontalVelocity = 0.02f;

            settings.MinVerticalVelocity = 0.005f;
            settings.MaxVerticalVelocity = 0.01f;
            
            settings.Gravity = new Vector3(0, 0, 0.000f);
            settings.EndVelocity = 1f;

            settings.MinRotateSpeed = 0;
            // Rotation speed ranges from 0 up to about π/4 radians.
            settings.MaxRotateSpeed = 0.785398185f;

            settings.MinStartSize = 0.02f;
            settings.MaxStartSize = 0.02f;

            settings.MinEndSize = 0.00001f;
            // Particles start at size 0.02 and end at almost zero.
            settings.MaxEndSize = 0.00001f;
        }
    }
}
