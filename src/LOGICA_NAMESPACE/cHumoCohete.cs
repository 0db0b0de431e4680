/*
 * Configures rocket smoke: up to ninety dust-textured particles that drift sideways and upward and
 * grow as they age.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cHumoCohete : ParticleSystem3D
    {
        public cHumoCohete(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase, listaParticulas) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/polvo";
            settings.MaxParticles = 90;
            Color colorIni = Color.White;

            Vector3 initialVector = colorIni.ToVector3();
            // Color bounds span white to black at full alpha, so puffs range between the two.
            Vector3 endVector = Color.Black.ToVector3();
            float rFinal = 1.0f;

            settings.MinColor = new Color(initialVector.X, initialVector.Y, initialVector.Z, rFinal);
            settings.MaxColor = new Color(endVector.X, endVector.Y, endVector.Z, rFinal);

            // Lifetime is 1.2 to 1.4 s, drawn once at initialization.
            settings.Duration = TimeSpan.FromSeconds(1.2f + 0.2f * (float)dBase.Random.NextDouble());

            settings.MinHorizontalVelocity = 0.01f;
            settings.MaxHorizontalVelocity = 0.02f;

            settings.MinVerticalVelocity = 0.005f;
            settings.MaxVerticalVelocity = .01f;

            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 1.0f;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0.7853982f;

            // Start size is fixed at 0.02 and end size is 0.04 to 0.09, so each puff grows two to
            // four and a half times.
            settings.MinStartSize = 0.02f;
            settings.MaxStartSize = .02f;
            settings.MinEndSize = 0.04f;
            settings.MaxEndSize = .09f;
        }
    }
}
