/*
 * Defines an achievement whose description is chosen in English, Spanish or French from the
 * current language. When a check finds NumKilometrosRecorridosDesdeElPrincipio at 200 or more, it
 * calls Activar(true).
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cLogro5 : cLogroGenerico
    {

        private cBaseExtendida dBaseExtendida;
        
        public cLogro5(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // For any other language Descripcion keeps whatever value the base class gave it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.EN:
                    Descripcion = "Pick more than 200 stars";
                    break;

                case cPrefijo.cTipoIdioma.ES:
                    Descripcion = "Coge mas de 200 estrellas";
                    break;

                case cPrefijo.cTipoIdioma.FR:
                    Descripcion = "Atrappe plus de 200 etoiles";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
            // The test uses greater-or-equal, so a count of exactly 200 already passes.
            if (dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio >= 200)
            {
                Activar(true);
            }
        }

        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }
}
