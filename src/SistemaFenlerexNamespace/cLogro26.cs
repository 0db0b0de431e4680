/*
 * Defines a hidden achievement about a world with all levels active and none finished, and sets
 * only its flag and localized description. The three hooks are empty, so any checking is left to
 * cLogroGenerico.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cLogro26 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;
        public cLogro26(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Set before the description, so the achievement is marked hidden regardless of
            // language.
            oculto = true;
            // The English and Spanish branches assign the same text; any other language keeps the
            // base Descripcion.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    Descripcion = "Apurando: Mundo con todos los niveles activos y sin acabar";
                    break;
                case cPrefijo.cTipoIdioma.CASTELLANO:
                    Descripcion = "Apurando: Mundo con todos los niveles activos y sin acabar";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    Descripcion = "Presse : Debloque tout les niveau d'un monde sans finir aucun niveau.";
                    break;
                default:
                    break;
            }
        }

        protected override void TestComprobacion()
        { }
        public override void DrawObtencionExtended()
        { }

        public override void DrawDescripcionExtended()
        { }
    }
}
