using System;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Ajustes de un sistema de partículas (los campos del ejemplo Particles3D de XNA). Cada
    /// sistema los rellena en su InitializeSettings.
    /// </summary>
    public class ParticleSettings
    {
        #region Campos

        public string TextureName = null;

        public int MaxParticles = 100;

        public Color MinColor = Color.White;
        public Color MaxColor = Color.White;

        public TimeSpan Duration = TimeSpan.FromSeconds(1);

        public float MinHorizontalVelocity = 0;
        public float MaxHorizontalVelocity = 0;

        public float MinVerticalVelocity = 0;
        public float MaxVerticalVelocity = 0;

        public Vector3 Gravity = Vector3.Zero;

        /// <summary>
        /// Velocidad al final de la vida, en proporción a la inicial (1 = sin frenar).
        /// </summary>
        public float EndVelocity = 1;

        public float MinRotateSpeed = 0;
        public float MaxRotateSpeed = 0;

        public float MinStartSize = 100;
        public float MaxStartSize = 100;

        public float MinEndSize = 100;
        public float MaxEndSize = 100;

        #endregion
    }
}
