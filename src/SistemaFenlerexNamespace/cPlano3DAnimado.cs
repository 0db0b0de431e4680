using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Plano en el mundo 3D, mirando a la cámara activa, cuya textura recorre los fotogramas
    /// nombreBase_1 … nombreBase_N. Empieza terminado: Reset lo pone en marcha desde el primer
    /// fotograma y deja de dibujarse al pasar del último.
    /// </summary>
    public class cPlano3DAnimado
    {
        private static BasicEffect basicEffect;

        private cBase dBase;
        private string nombreBase;
        private Vector2 size;
        private int numFrames;
        private float tiempo;

        public Vector3 Position;

        public cPlano3DAnimado(cBase dBase, string nombreBase, Vector2 position, Vector2 size, int numFrames, bool flag)
        {
            this.dBase = dBase;
            this.nombreBase = nombreBase;
            this.size = size;
            this.numFrames = numFrames;
            Position = new Vector3(position, 0);
            tiempo = float.MaxValue;
            if (basicEffect == null)
            {
                basicEffect = new BasicEffect(dBase.Game.GraphicsDevice);
                basicEffect.TextureEnabled = true;
                basicEffect.VertexColorEnabled = true;
            }
        }

        public void Reset()
        {
            tiempo = 0;
        }

        /// <summary>
        /// Avanza fps fotogramas por segundo sin volver a empezar.
        /// </summary>
        public void UpdateUntilEnd(float fps)
        {
            if (tiempo < float.MaxValue)
                tiempo = MathHelper.Min(tiempo + fps * dBase.LastMilliseconds / 1000f, numFrames);
        }

        public void Draw()
        {
            if (tiempo >= numFrames) return;
            Texture2D textura = dBase.GetTexture(nombreBase + "_" + ((int)tiempo + 1).ToString());
            cCamera camara = dBase.GetActiveCameraByIndex(0);
            // El sprite se escala de píxeles de textura al tamaño en el mundo y gira hacia la
            // cámara; la Y negativa pone la textura derecha.
            Matrix haciaCamara = Matrix.Invert(camara.ViewMatrix);
            haciaCamara.Translation = Vector3.Zero;
            basicEffect.World = Matrix.CreateScale(size.X / textura.Width, -size.Y / textura.Height, 1) * haciaCamara * Matrix.CreateTranslation(Position);
            basicEffect.View = camara.ViewMatrix;
            basicEffect.Projection = camara.ProjectionMatrix;
            dBase.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, DepthStencilState.DepthRead, RasterizerState.CullNone, basicEffect);
            dBase.SpriteBatch.Draw(textura, Vector2.Zero, null, Color.White, 0, new Vector2(textura.Width, textura.Height) / 2f, 1, SpriteEffects.None, 0);
            dBase.SpriteBatch.End();
        }
    }
}
