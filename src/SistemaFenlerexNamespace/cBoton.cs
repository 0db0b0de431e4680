using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// cFondo que se pulsa con cualquiera de sus dos botones del mando o con un clic sobre él
    /// mientras se ve. Los botones del mando valen aunque no se vea, porque el juego tiene botones
    /// invisibles a propósito (botonPlayInvisible).
    /// </summary>
    public class cBoton : cFondo
    {
        private cPad pad1, pad2;

        public cBoton(cBase dBase, string textureName, Vector2 position, Vector2 size, cPrefijo.cTipoPrefijo tipoPrefijo, cPad pad1, cPad pad2)
            : base(dBase, textureName, position, size, tipoPrefijo)
        {
            this.pad1 = pad1;
            this.pad2 = pad2;
        }

        public cBoton(cBase dBase, string textureName, Vector2 position, Vector2 size, cPrefijo.cTipoPrefijo tipoPrefijo)
            : this(dBase, textureName, position, size, tipoPrefijo, cPad.ninguno, cPad.ninguno)
        {
        }

        public bool GetPressed()
        {
            Rectangle zona = new Rectangle(destinationRect.X - destinationRect.Width / 2, destinationRect.Y - destinationRect.Height / 2, destinationRect.Width, destinationRect.Height);
            return dBase.Input.GetButtonPressedAS(pad1) || dBase.Input.GetButtonPressedAS(pad2)
                || (Fading > 0 && dBase.Input.ClicDentro(zona));
        }
    }
}
