using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Elementos que el sistema comparte entre juegos: la pantalla de press start, el botón de
    /// compra del modo de prueba y los avisos de la plataforma.
    /// </summary>
    public class cCommon
    {
        public static readonly string[] TEXTURAS = { "fondoPressStart", "botonPurchase", "fondoLockedInDemo", "fondoInsertarGamepad", "fondoEresUnGuest" };

        private cBase dBase;

        public cFondo fondoPressStart;
        public cBoton botonPurchase;
        public cFondo fondoLockedInDemo;
        public cFondo fondoInsertarGamepad;
        public cFondo fondoEresUnGuest;

        public cCommon(cBase dBase)
        {
            this.dBase = dBase;
            Vector2 centro = new Vector2(512, -384);
            Vector2 pantalla = new Vector2(1024, 768);
            fondoPressStart = new cFondo(dBase, "fondoPressStart", centro, pantalla, cPrefijo.cTipoPrefijo.ninguno);
            botonPurchase = new cBoton(dBase, "botonPurchase", centro, new Vector2(260, 130), cPrefijo.cTipoPrefijo.ninguno, cPad.X, cPad.X);
            botonPurchase.Fading = 0;
            // Nada de lo que estos avisos anuncian pasa aquí: no hay partes bloqueadas en la
            // demo ni hace falta mando con teclado.
            fondoLockedInDemo = new cFondo(dBase, "fondoLockedInDemo", centro, pantalla, cPrefijo.cTipoPrefijo.ninguno);
            fondoLockedInDemo.Fading = 0;
            fondoInsertarGamepad = new cFondo(dBase, "fondoInsertarGamepad", centro, pantalla, cPrefijo.cTipoPrefijo.ninguno);
            fondoInsertarGamepad.Fading = 0;
            fondoEresUnGuest = new cFondo(dBase, "fondoEresUnGuest", centro, pantalla, cPrefijo.cTipoPrefijo.ninguno);
            fondoEresUnGuest.Fading = Gamer.SignedInGamers[0].IsGuest ? 1 : 0;
        }

        /// <summary>
        /// Con el botón de compra a la vista, pulsarlo abre la tienda de la plataforma.
        /// </summary>
        public void GestionarOpcionDeCompra()
        {
            if (botonPurchase.Fading > 0 && botonPurchase.GetPressed())
            {
                Guide.ShowMarketplace(PlayerIndex.One);
            }
        }
    }
}
