/*
 * Defines an achievement whose Descripcion is chosen by the current game language, in English,
 * Spanish or French. Any other language leaves the text as the base class set it.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro14 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro14(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // The language is read only once, here in the constructor, and the default case keeps
            // whatever Descripcion the base constructor set.
            switch (cPrefijo.GetTipoIdioma())
            {
                default:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                    base.Descripcion = "Finish world 1 with all medals";
                    break;

                case cPrefijo.cTipoIdioma.español:
                    base.Descripcion = "Termina mundo 1 con todas las medallas";
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    base.Descripcion = "Fini le monde 1 avec toutes les medailles";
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
