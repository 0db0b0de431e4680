/*
 * Achievement worth 100000 points, set through the inherited Puntos field. Its constructor keeps a
 * cBaseExtendida reference and sets Descripcion, and every language case assigns the same Spanish
 * text.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro31.
    /// </summary>
    public class cLogro31 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro31(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // The Puntos value is set before the language switch, so it applies whatever the
            // language.
            Puntos = 100000;

            // No default case exists, so an unlisted language leaves Descripcion unchanged.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Gloton: Come una estrella con el azul";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Gloton: Come una estrella con el azul";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Gloton: Come una estrella con el azul";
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
