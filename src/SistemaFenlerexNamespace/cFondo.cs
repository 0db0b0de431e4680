using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Imagen 2D sobre la pantalla virtual de 1024 x 768 (centro en (512, -384), Y hacia arriba),
    /// estirada al tamaño del back buffer. Position2D es su centro y Scale2D su tamaño; Fading,
    /// de 0 a MaxFading, es su opacidad.
    /// </summary>
    public class cFondo
    {
        /// <summary>
        /// Posición muy fuera de la pantalla donde se aparcan los objetos que no se ven.
        /// </summary>
        public static Vector2 POSICIONATOMARPORCULO2D = new Vector2(999999, 999999);

        #region VARIABLES
        protected cBase dBase;
        protected bool dibujarEsteFrame;
        protected Texture2D texture;
        protected Rectangle destinationRect;
        protected Color color;
        protected Vector2 origin;

        /// <summary>
        /// Se guarda para quien lo fija; todo el 2D se estira igual al back buffer.
        /// </summary>
        public bool fixedResolution = true;

        private cPrefijo.cTipoPrefijo tipoPrefijo;
        private string textureName;
        private Vector2 position2D;
        private Vector2 scale2D;
        private float fading = 1;
        private float maxFading = 1;
        private float rotation2D = 0;
        private Vector3 diffuseColor = Vector3.One;
        private bool mirror = false;
        private bool cubicScale = false;
        #endregion

        public cFondo(cBase dBase, string textureName, Vector2 position, Vector2 size, cPrefijo.cTipoPrefijo tipoPrefijo)
        {
            this.dBase = dBase;
            this.tipoPrefijo = tipoPrefijo;
            position2D = position;
            scale2D = size;
            TextureName = textureName;
        }

        #region TEXTURA
        /// <summary>
        /// Nombre en el diccionario de la textura en uso; al asignarlo se le añade el sufijo del
        /// tipo de prefijo del objeto.
        /// </summary>
        public string TextureName
        {
            get { return textureName; }
            set { TextureNameWithManualSufix = value + cPrefijo.GetSufix(tipoPrefijo); }
        }

        /// <summary>
        /// Nombre del diccionario que ya lleva su sufijo.
        /// </summary>
        public string TextureNameWithManualSufix
        {
            set
            {
                if (textureName == value && texture != null) return;
                textureName = value;
                texture = dBase.GetTexture(value);
                Calcular();
            }
        }

        /// <summary>
        /// Dibuja una textura que no está en el diccionario, como un render target.
        /// </summary>
        public void ForceTextureForVideo(Texture2D textura)
        {
            texture = textura;
            Calcular();
        }
        #endregion

        #region POSICION Y ASPECTO
        public Vector2 Position2D { get { return position2D; } set { position2D = value; Calcular(); } }
        public float Position2DX { get { return position2D.X; } set { position2D.X = value; Calcular(); } }
        public float Position2DY { get { return position2D.Y; } set { position2D.Y = value; Calcular(); } }
        public Vector2 Scale2D { get { return scale2D; } set { scale2D = value; Calcular(); } }
        public float Rotation2D { get { return rotation2D; } set { rotation2D = value; } }
        public bool Mirror { get { return mirror; } set { mirror = value; } }
        public Vector3 DiffuseColor { get { return diffuseColor; } set { diffuseColor = value; Calcular(); } }

        /// <summary>
        /// Con escala cúbica el tamaño usa la misma relación en los dos ejes, así que un cuadrado
        /// sigue siéndolo en cualquier resolución.
        /// </summary>
        public bool CubicScale { get { return cubicScale; } set { cubicScale = value; Calcular(); } }
        #endregion

        #region FADING
        public float Fading
        {
            get { return fading; }
            set { fading = MathHelper.Clamp(value, 0, maxFading); Calcular(); }
        }

        public float MaxFading
        {
            get { return maxFading; }
            set { maxFading = value; Fading = fading; }
        }

        /// <summary>
        /// Sube la opacidad f unidades por segundo de frame.
        /// </summary>
        public void IncrementarFading(float f)
        {
            Fading += f * dBase.LastMilliseconds / 1000f;
        }

        public void DecrementarFading(float f)
        {
            Fading -= f * dBase.LastMilliseconds / 1000f;
        }
        #endregion

        #region CALCULO Y DIBUJO
        /// <summary>
        /// Pasa la posición y el tamaño virtuales a píxeles del back buffer.
        /// </summary>
        private void Calcular()
        {
            Vector2 relacion = dBase.RelacionPantalla;
            Vector2 tamano = cubicScale ? scale2D * MathHelper.Min(relacion.X, relacion.Y) : scale2D * relacion;
            destinationRect = new Rectangle((int)(position2D.X * relacion.X), (int)(-position2D.Y * relacion.Y), (int)tamano.X, (int)tamano.Y);
            if (texture != null)
                origin = new Vector2(texture.Width, texture.Height) / 2f;
            color = new Color(diffuseColor.X, diffuseColor.Y, diffuseColor.Z, fading);
            dibujarEsteFrame = texture != null && fading > 0;
        }

        public virtual void Draw()
        {
            if (!dibujarEsteFrame) return;
            dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            dBase.SpriteBatch.Draw(texture, destinationRect, null, color, rotation2D, origin, mirror ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
            dBase.SpriteBatch.End();
        }
        #endregion
    }
}
