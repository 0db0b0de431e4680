/*
 * Achievement whose description asks for six world 3 levels to be completed with the minimum
 * number of movements. The constructor stores the cBaseExtendida reference and sets the text for
 * the current language.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro20.
    /// </summary>
    public class cLogro20 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro20(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // The Spanish and French branches assign the same text. A language outside these three
            // cases leaves Descripcion as it was before the switch.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Complete 6 levels from world 3 with min movements";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Completa 6 fases del mundo 3 en min movimientos";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Completa 6 fases del mundo 3 en min movimientos";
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
