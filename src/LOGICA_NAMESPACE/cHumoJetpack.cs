/*
 * Configures a 3D particle system of smoke puffs. It allows up to 130 particles from the polvo
 * texture, tinted between white and black at full alpha. The puffs drift slowly with no gravity,
 * spin at up to π/4 and grow from almost nothing.
 */
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System;

namespace LOGICA_NAMESPACE
{
    public class cHumoJetpack:ParticleSystem3D
    {
        public cHumoJetpack(cBase dBase, List<ParticleSystem3D> listaParticulas)
            : base(dBase, listaParticulas)
        {            
        }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = dBase.GamePrefix + "Texturas/Particulas/polvo";
            settings.MaxParticles = 130;

            Vector3 col1 = Color.White.ToVector3();
            Vector3 col2 = Color.Black.ToVector3();
            float alphaComun = 1;

            settings.MinColor = new Color(col1.X, col1.Y, col1.Z, alphaComun);
            settings.MaxColor = new Color(col2.X, col2.Y, col2.Z, alphaComun);

            // The duration is drawn once, when the settings are built, somewhere between 0.5 and
            // 1.5 seconds, so the whole system shares that one value.
            settings.Duration= TimeSpan.FromSeconds(0.5 + 1 * dBase.Random.NextDouble());

            settings.MinHorizontalVelocity = 0.01f;
            settings.MaxHorizontalVelocity = 0.02f;

            settings.MinVerticalVelocity = 0.0025f;
            settings.MaxVerticalVelocity = 0.005f;

            settings.Gravity = new Vector3(0, 0, 0);
            settings.EndVelocity = 1;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = (float)(Math.PI / 4);

            // The start size is fixed at 0.00001 so each puff appears from a point.
            settings.MinStartSize = 0.00001f;
            settings.MaxStartSize = 0.00001f;

            settings.MinEndSize = 0.09f;
            settings.MaxEndSize = 0.013f;
        }
    }
}
