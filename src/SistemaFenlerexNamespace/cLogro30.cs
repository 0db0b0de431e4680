/*
 * Achievement marked hidden through the inherited oculto flag. Its constructor stores the
 * cBaseExtendida reference and sets the same description text for each of the three languages.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro30.
    /// </summary>
    public class cLogro30 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro30(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            oculto = true;

            // Languages other than the three listed skip every case, so Descripcion is left as it
            // was.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Placeholder";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Placeholder";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Placeholder";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
        }

        public override void DrawObtencionExtended()
        {

        }

        public override void DrawDescripcionExtended()
        {

        }
    }
}
