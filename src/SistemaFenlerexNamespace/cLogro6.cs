/*
 * Achievement that activates when the base's NumKilometrosRecorridosDesdeElPrincipio counter
 * reaches 500. The constructor stores the cBaseExtendida reference and chooses the description by
 * language. TestComprobacion reads that shared counter each time it runs.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro6.
    /// </summary>
    public class cLogro6 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro6(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Pick more than 500 stars";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Coge mas de 500 estrellas";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Atrappe plus de 500 etoiles";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
            // The comparison is inclusive, so a count of exactly 500 passes. Activar(true) is
            // called again on every later check while the count stays at or above it.
            if (dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio >= 500) { Activar(true); }
        }

        public override void DrawObtencionExtended()
        {

        }

        public override void DrawDescripcionExtended()
        {

        }
    }
}
