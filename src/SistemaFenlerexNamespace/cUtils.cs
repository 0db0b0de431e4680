using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Utilidades de texturas del sistema.
    /// </summary>
    public class cUtils
    {
        private cBase dBase;

        public cUtils(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>
        /// Copia de la textura con cada canal de color invertido; el alfa se mantiene.
        /// </summary>
        public Texture2D GenerateTotalInverseTexture2D(Texture2D origen)
        {
            Color[] pixeles = new Color[origen.Width * origen.Height];
            origen.GetData(pixeles);
            for (int i = 0; i < pixeles.Length; i++)
                pixeles[i] = new Color((byte)(255 - pixeles[i].R), (byte)(255 - pixeles[i].G), (byte)(255 - pixeles[i].B), pixeles[i].A);
            Texture2D inversa = new Texture2D(dBase.Game.GraphicsDevice, origen.Width, origen.Height);
            inversa.SetData(pixeles);
            return inversa;
        }
    }
}
