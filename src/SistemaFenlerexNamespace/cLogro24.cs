/*
 * Defines an achievement marked oculto whose Descripcion is chosen by the current game language,
 * in English, Spanish or French. Any other language leaves the text as the base class set it.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro24 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro24(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Sets the inherited oculto flag before the description is chosen.
            this.oculto = true;

            // The language is read only once, here in the constructor, and the default case keeps
            // whatever Descripcion the base constructor set.
            switch (cPrefijo.GetTipoIdioma())
            {
                default:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                    base.Descripcion = "Super patoso: completa un nivel con mas 10 reinicios";
                    break;

                case cPrefijo.cTipoIdioma.español:
                    base.Descripcion = "Super patoso: completa un nivel con mas 10 reinicios";
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    base.Descripcion = "Mega maladroit: Passe un niveau apres l'avoir recommencer 10 fois.";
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
