/*
 * Achievement whose description asks the player to finish world 2 with at most one minute per
 * level. The description is chosen in the constructor from the current game language. The
 * constructor also keeps the cBaseExtendida reference in its own field besides passing it to
 * cLogroGenerico.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro10.
    /// </summary>
    public class cLogro10 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro10(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            
            // There is no default branch, so for any language outside these three Descripcion
            // keeps the value it already had.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Finish world 2 in one minute max";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Termina mundo 2 con 1 minuto por nivel maximo";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Fini le monde 2 avec un max de 1 min par niveau";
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
