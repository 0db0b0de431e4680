/*
 * Sets up a 3D particle effect: the constructor passes the shared base and particle list straight
 * to ParticleSystem3D, and InitializeSettings fills the settings object it receives with texture,
 * count, colour, lifetime, velocity, rotation and size ranges.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using System;
using System.Collections.Generic;

namespace LOGICA_NAMESPACE
{
    public class cFuegoNormal : ParticleSystem3D
    {
        public cFuegoNormal(cBase dBase,List<ParticleSystem3D> listaParticulas)
            : base(dBase,listaParticulas)
        {
        }


        protected override void InitializeSettings(ParticleSettings settings)
        {
           settings.TextureName = dBase.GamePrefix+"Texturas/Particulas/polvo";

            settings.MaxParticles = 40;

            // Both colour bounds use the same yellow at alpha 0.7, so the colour range has no
            // spread.
            Vector3 c1 = Color.Yellow.ToVector3();
            Vector3 c2 = Color.Yellow.ToVector3();

            float alpha = 0.7f;
            settings.MinColor =new Color(c1.X,c1.Y,c1.Z,alpha);
            settings.MaxColor = new Color(c2.X,c2.Y,c2.Z,alpha);

            // The lifetime is drawn once, when these settings are built. NextDouble is in [0,1),
            // so a draw of 0.5 gives 0.5 + 0.2 × 0.5 = 0.6 s, and the range is 0.5 up to just
            // under 0.7 s.
            settings.Duration = TimeSpan.FromSeconds(0.5f + 0.2f * ((float)dBase.Random.NextDouble()));

            settings.MinHorizontalVelocity = 0.001f;
            settings.MaxHorizontalVelocity = 0.002f;

            settings.MinVerticalVelocity = 0.000005f;
            settings.MaxVerticalVelocity =0.000001f;

            settings.Gravity = new Vector3(0f, 0f, 0f); 

            settings.EndVelocity = 0;

            settings.MinRotateSpeed = 0;
            settings.MaxRotateSpeed = MathHelper.PiOver4;

            settings.MinStartSize = 0.002f;
            settings.MaxStartSize = 0.02f;

            settings.MinEndSize = 0.02f;
            settings.MaxEndSize = 0.06f;
        }
    }
}
