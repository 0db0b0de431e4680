/*
 * Configures a short-lived electric flash particle system with up to sixty motionless
 * LightGoldenrodYellow sprites.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cElectricidad : ParticleSystem3D
    {
        public cElectricidad(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase, listaParticulas) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/rayos1";
            settings.MaxParticles = 60;
            Color colorIni = Color.LightGoldenrodYellow;

            Vector3 initialVector = colorIni.ToVector3();
            Vector3 endVector = Color.LightGoldenrodYellow.ToVector3();
            float rFinal = 1.0f;

            // Both color bounds use the same color, so every particle is LightGoldenrodYellow at
            // full alpha.
            settings.MinColor = new Color(initialVector.X, initialVector.Y, initialVector.Z, rFinal);
            settings.MaxColor = new Color(endVector.X, endVector.Y, endVector.Z, rFinal);

            // Lifetime is 0.1 s plus up to 0.1 s, drawn once when the settings are initialized.
            settings.Duration = TimeSpan.FromSeconds(0.1f + 0.1f * (float)dBase.Random.NextDouble());

            // With no velocity and no gravity, particles stay at their emit point.
            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;

            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0.0f;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0.7853982f;

            // Sizes range from 0.0025 to 0.04, with the same range at the start and at the end of
            // each particle's life.
            settings.MinStartSize = 0.0025f;
            settings.MaxStartSize = 0.04f;
            settings.MinEndSize = 0.0025f;
            settings.MaxEndSize = 0.04f;
        }
    }
}
