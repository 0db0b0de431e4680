/*
 * Defines an achievement whose Descripcion is chosen by the current game language, in English,
 * Spanish or French. Any other language leaves the text as the base class set it.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro12 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro12(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // The language is read only once, here in the constructor, and the default case keeps
            // whatever Descripcion the base constructor set.
            switch (cPrefijo.GetTipoIdioma())
            {
                default:
                    break;

                case cPrefijo.cTipoIdioma.ingles:
                    base.Descripcion = "Finish world 4 in one minute max";
                    break;

                case cPrefijo.cTipoIdioma.español:
                    base.Descripcion = "Termina mundo 4 con 1 minuto por nivel maximo";
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    base.Descripcion = "Fini le monde 4 avec un max de 1 min par niveau";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
        }

        #region DRAWS

        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }

        #endregion DRAWS
    }
}
