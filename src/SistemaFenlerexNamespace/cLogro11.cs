/*
 * Achievement whose description asks for world 3 to be finished with at most one minute per level.
 * The text is picked once, in the constructor, by game language. The cBaseExtendida reference is
 * both passed to cLogroGenerico and stored in a local field.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro11.
    /// </summary>
    public class cLogro11 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro11(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            
            // Only English, Spanish and French set Descripcion; any other language value leaves it
            // unchanged.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Finish world 3 in one minute max";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Termina mundo 3 con 1 minuto por nivel maximo";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Fini le monde 3 avec un max de 1 min par niveau";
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
