/*
 * Defines a hidden achievement about creating a profile with bionic in its name, and sets only its
 * flag and localized description. The three hooks are empty, so any checking is left to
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
    public class cLogro25 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;
        public cLogro25(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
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
                    Descripcion = "Bionico : crear un perfil con bionic en el nombre";
                    break;
                case cPrefijo.cTipoIdioma.CASTELLANO:
                    Descripcion = "Bionico : crear un perfil con bionic en el nombre";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    Descripcion = "Bionico : cree un profile bionic";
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
