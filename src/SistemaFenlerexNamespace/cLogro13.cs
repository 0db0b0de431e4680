/*
 * Defines an achievement whose Descripcion is chosen by the current game language, in English,
 * Spanish or French. Any other language leaves the text as the base class set it.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro13 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro13(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // The language is read only once, here in the constructor, and the default case keeps
            // whatever Descripcion the base constructor set.
            switch (cPrefijo.GetTipoIdioma())
            {
                default:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                    base.Descripcion = "Complete a level without using blue";
                    break;

                case cPrefijo.cTipoIdioma.español:
                    base.Descripcion = "Supera un nivel sin mover el azul";
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    base.Descripcion = "Finir un niveau sans bouger le bleu";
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
