using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Base de los personajes: un impostor animado que se dibuja en su lugar, y un Update que
    /// mueve al personaje y luego actualiza lo demás (animación, efectos).
    /// </summary>
    public class cPersonaje
    {
        #region Campos

        protected cBase dBase;
        protected cObjeto3DAnimado impostor;
        protected Matrix localWorld = Matrix.Identity;

        #endregion

        #region Constructores

        public cPersonaje(cBase dBase)
        {
            this.dBase = dBase;
        }

        #endregion

        #region Propiedades

        public Matrix LocalWorld
        {
            get { return localWorld; }
            set { localWorld = value; }
        }

        #endregion

        #region Métodos públicos

        public void Update()
        {
            UpdateMovement();
            UpdateOthers();
        }

        public void Draw()
        {
            if (impostor != null)
            {
                impostor.Draw();
            }
        }

        #endregion

        #region Métodos protegidos

        /// <summary>
        /// Movimiento del personaje; cada personaje pone el suyo.
        /// </summary>
        protected virtual void UpdateMovement()
        {
        }

        /// <summary>
        /// Todo lo que va después del movimiento (animación, efectos); cada personaje pone lo suyo.
        /// </summary>
        protected virtual void UpdateOthers()
        {
        }

        #endregion
    }
}
