using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// cFondo con desenfoque gaussiano. El desenfoque es de un shader que aquí no se puede
    /// compilar (renderizador): se dibuja sin desenfocar.
    /// </summary>
    public class cFondoGauss : cFondo
    {
        public cFondoGauss(cBase dBase, string textureName, Vector2 position, Vector2 size, cPrefijo.cTipoPrefijo tipoPrefijo, int numPasadas, float intensidad)
            : base(dBase, textureName, position, size, tipoPrefijo)
        {
        }
    }
}
