/*
 * Achievement that activates once the base's NumKilometrosRecorridosDesdeElPrincipio counter
 * reaches 900. The language-specific text is set in the constructor, and TestComprobacion compares
 * the shared counter against the threshold on each call.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro7.
    /// </summary>
    public class cLogro7 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro7(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Pick more than 900 stars";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Coge mas de 900 estrellas";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Atrappe plus de 900 etoiles";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
            // The check uses >=, so exactly 900 qualifies, and Activar(true) is called again on
            // each check while the count remains at or above 900.
            if (dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio >= 900) { Activar(true); }
        }

        public override void DrawObtencionExtended()
        {

        }

        public override void DrawDescripcionExtended()
        {

        }
    }
}
