using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Base de los sistemas de partículas: cada subclase da sus ajustes en InitializeSettings.
    /// Las partículas se guardan (posición, velocidad, edad) hasta MaxParticles; dibujarlas y
    /// envejecerlas es un renderer que aquí no se construye.
    /// </summary>
    public abstract class ParticleSystem3D
    {
        #region Campos

        protected cBase dBase;

        private ParticleSettings ajustes = new ParticleSettings();

        /// <summary>
        /// Partículas vivas, de la más antigua a la más nueva.
        /// </summary>
        private List<(Vector3 posicion, Vector3 velocidad, float edad)> particulas = new List<(Vector3 posicion, Vector3 velocidad, float edad)>();

        #endregion

        #region Constructores

        /// <summary>
        /// Lee los ajustes de la subclase y añade el sistema a la lista que se le da.
        /// </summary>
        protected ParticleSystem3D(cBase dBase, List<ParticleSystem3D> listaParticulas)
        {
            this.dBase = dBase;

            InitializeSettings(ajustes);

            if (listaParticulas != null)
            {
                listaParticulas.Add(this);
            }
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Añade una partícula nueva (edad 0). Si ya hay MaxParticles, se quita la más antigua.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            if (ajustes.MaxParticles <= 0)
            {
                return;
            }

            while (particulas.Count >= ajustes.MaxParticles)
            {
                particulas.RemoveAt(0);
            }

            particulas.Add((position, velocity, 0f));
        }

        #endregion

        #region Métodos protegidos

        protected abstract void InitializeSettings(ParticleSettings settings);

        #endregion
    }
}
