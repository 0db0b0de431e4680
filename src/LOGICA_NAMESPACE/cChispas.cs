/*
 * Configures a small spark particle system: at most six motionless light-blue sprites that live a
 * few tenths of a second.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cChispas : ParticleSystem3D
    {
        public cChispas(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase, listaParticulas) { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/rayos1";
            settings.MaxParticles = 6;
            Color colorIni = Color.LightBlue;

            Vector3 initialVector = colorIni.ToVector3();
            Vector3 endVector = Color.Blue.ToVector3();
            float rFinal = 1.0f;

            // Alpha is 1 at both bounds, so sparks are opaque; their colors lie between LightBlue
            // and Blue.
            settings.MinColor = new Color(initialVector.X, initialVector.Y, initialVector.Z, rFinal);
            settings.MaxColor = new Color(endVector.X, endVector.Y, endVector.Z, rFinal);

            // Lifetime is 0.2 s plus up to 0.2 s, drawn once each time the settings are
            // initialized, so it ranges from 0.2 to 0.4 s.
            settings.Duration = TimeSpan.FromSeconds(0.2f + 0.2f * (float)dBase.Random.NextDouble());

            settings.MinHorizontalVelocity = 0.0f;
            settings.MaxHorizontalVelocity = 0.0f;

            settings.MinVerticalVelocity = 0.0f;
            settings.MaxVerticalVelocity = 0.0f;

            // Zero velocities, zero gravity and EndVelocity 0 leave each spark where it is
            // emitted; only rotation, color and size vary.
            settings.Gravity = new Vector3(0, 0, 0);

            settings.EndVelocity = 0.0f;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = 0.7853982f;

            settings.MinStartSize = 0.005f;
            settings.MaxStartSize = .0025f;
            settings.MinEndSize = 0.005f;
            settings.MaxEndSize = .0025f;
        }
    }
}
