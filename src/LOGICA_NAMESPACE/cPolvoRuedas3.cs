/*
 * Configures a wheel-dust particle system: up to 130 small, half-transparent green-yellow
 * particles that drift slowly with no gravity, spin at up to π and grow to about 2.5 times their
 * start size. These settings match those of cPolvoRuedas1 and cPolvoRuedas2.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using System;
using System.Collections.Generic;

namespace LOGICA_NAMESPACE
{
    public class cPolvoRuedas3 : ParticleSystem3D
    {
        public cPolvoRuedas3(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase, listaParticulas)
        {
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/polvo";
            settings.MaxParticles = 130;

            Vector3 color = Color.GreenYellow.ToVector3();

            // Min and max color are equal, so every particle gets the same tint at alpha 0.5.
            settings.MinColor = new Color(color.X, color.Y, color.Z, 0.5f);
            settings.MaxColor = new Color(color.X, color.Y, color.Z, 0.5f);

            // NextDouble lies in [0,1), so each call sets one Duration between 1 and just under 2
            // seconds.
            settings.Duration = TimeSpan.FromSeconds(1.0f + 1.0f * (float)dBase.Random.NextDouble());

            settings.MinHorizontalVelocity = 0.01f;
            settings.MaxHorizontalVelocity = 0.02f;

            settings.MinVerticalVelocity = 0.01f;
            settings.MaxVerticalVelocity = 0.02f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 1f;

            settings.MinRotateSpeed = 0.0f;
            settings.MaxRotateSpeed = MathHelper.Pi;

            settings.MinStartSize = 0.008f;
            settings.MaxStartSize = 0.012f;

            settings.MinEndSize = 0.02f;
            settings.MaxEndSize = 0.03f;
        }
    }
}
