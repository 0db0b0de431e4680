using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// cFondo cuya textura recorre los fotogramas nombreBase_1 … nombreBase_N.
    /// </summary>
    public class cFondoAnimado : cFondo
    {
        private string nombreBase;
        private cPrefijo.cTipoPrefijo tipoPrefijo;
        private int numFrames;
        private bool enBucle;
        private float tiempo = 0;

        public cFondoAnimado(cBase dBase, string nombreBase, Vector2 position, Vector2 size, int numFrames, cPrefijo.cTipoPrefijo tipoPrefijo, bool enBucle)
            : base(dBase, nombreBase + "_1", position, size, tipoPrefijo)
        {
            this.nombreBase = nombreBase;
            this.tipoPrefijo = tipoPrefijo;
            this.numFrames = numFrames;
            this.enBucle = enBucle;
        }

        /// <summary>
        /// Avanza la animación a fps fotogramas por segundo; sin bucle se queda en el último.
        /// </summary>
        public void Update(float fps)
        {
            tiempo += dBase.LastMilliseconds / 1000f;
            int frame = (int)(tiempo * fps);
            frame = enBucle ? frame % numFrames : System.Math.Min(frame, numFrames - 1);
            TextureNameWithManualSufix = nombreBase + "_" + (frame + 1).ToString() + cPrefijo.GetSufix(tipoPrefijo);
        }
    }
}
