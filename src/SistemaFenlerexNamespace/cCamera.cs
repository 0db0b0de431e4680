using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Cámara en perspectiva que mira desde Position hacia LookAt.
    /// </summary>
    public class cCamera
    {
        #region Campos

        private cBase dBase;
        /// <summary>
        /// Nombre con el que se creó (solo informativo).
        /// </summary>
        private string nombre;

        private Vector3 posicion = new Vector3(0f, 0f, 1f);
        private Vector3 objetivo = Vector3.Zero;
        private Vector3 arriba = Vector3.Up;

        /// <summary>
        /// Campo de visión vertical en grados.
        /// </summary>
        private float fov = 45f;
        private float distanciaPlanoCercano = 0.1f;
        private float distanciaPlanoLejano = 1000f;

        #endregion

        #region Constructores

        public cCamera(cBase dBase, string name)
        {
            this.dBase = dBase;
            this.nombre = name;
        }

        #endregion

        #region Propiedades

        public Vector3 Position
        {
            get { return posicion; }
            set { posicion = value; }
        }

        public Vector3 LookAt
        {
            get { return objetivo; }
            set { objetivo = value; }
        }

        /// <summary>
        /// Campo de visión en grados.
        /// </summary>
        public float FOV
        {
            get { return fov; }
            set { fov = value; }
        }

        public float NearPlaneDistance
        {
            get { return distanciaPlanoCercano; }
            set { distanciaPlanoCercano = value; }
        }

        public float FarPlaneDistance
        {
            get { return distanciaPlanoLejano; }
            set { distanciaPlanoLejano = value; }
        }

        public Matrix ViewMatrix
        {
            get { return Matrix.CreateLookAt(posicion, objetivo, arriba); }
        }

        /// <summary>
        /// Perspectiva con la relación de aspecto del viewport actual (el del render target si
        /// hay uno puesto).
        /// </summary>
        public Matrix ProjectionMatrix
        {
            get
            {
                return Matrix.CreatePerspectiveFieldOfView(
                    MathHelper.ToRadians(fov),
                    dBase.Game.GraphicsDevice.Viewport.AspectRatio,
                    distanciaPlanoCercano,
                    distanciaPlanoLejano);
            }
        }

        #endregion
    }
}
