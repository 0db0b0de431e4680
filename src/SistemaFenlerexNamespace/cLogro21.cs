/*
 * Achievement whose description asks for six world 4 levels to be completed with the minimum
 * number of movements. The constructor keeps its own cBaseExtendida reference and picks the
 * description by the current game language.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro21.
    /// </summary>
    public class cLogro21 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro21(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Without a default case, any other language value skips the assignment, so
            // Descripcion keeps its earlier value.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Complete 6 levels from world 4 with min movements";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Completa 6 fases del mundo 4 en min movimientos";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Completa 6 fases del mundo 4 en min movimientos";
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
