/*
 * Configures a wheel-dust particle system of up to 130 semi-transparent green-yellow puffs that
 * spread, rise and grow.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cPolvoRuedas4 : ParticleSystem3D
    {
        public cPolvoRuedas4(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase, listaParticulas) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/polvo";
            settings.MaxParticles = 130;
            Color colorIni = Color.GreenYellow;

            Vector3 initialVector = colorIni.ToVector3();
            float rFinal = 0.5f;

            // Both color bounds are the same with alpha 0.5, so every puff is GreenYellow at half
            // opacity.
            settings.MinColor = new Color(initialVector.X, initialVector.Y, initialVector.Z, rFinal);
            settings.MaxColor = new Color(initialVector.X, initialVector.Y, initialVector.Z, rFinal);

            // Lifetime is 1 to 2 s, drawn once when the settings are initialized.
            settings.Duration = TimeSpan.FromSeconds(1f + 1f * (float)dBase.Random.NextDouble());

            settings.MinHorizontalVelocity = 0.01f;
            settings.MaxHorizontalVelocity = 0.02f;

            settings.MinVerticalVelocity = 0.01f;
            settings.MaxVerticalVelocity = .02f;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 1.0f;

            settings.MinRotateSpeed = 0;
            // The rotation speed cap is Pi, higher than the 0.7853982 cap used by the other
            // particle systems here.
            settings.MaxRotateSpeed = MathHelper.Pi;

            // End sizes of 0.02 to 0.03 are larger than any start size of 0.008 to 0.012, so puffs
            // always grow.
            settings.MinStartSize = 0.008f;
            settings.MaxStartSize = .012f;
            settings.MinEndSize = 0.02f;
            settings.MaxEndSize = .03f;
        }
    }
}
