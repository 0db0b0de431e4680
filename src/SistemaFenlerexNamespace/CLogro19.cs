/*
 * An achievement whose constructor stores the extended base and chooses its description text by
 * the current language; its check and both extra draw hooks are overridden with empty bodies.
 */
using System.Linq;

namespace SistemaFenlerexNamespace
{
    public class cLogro19 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro19(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Only the English, Spanish and French values set Descripcion. Any other language
            // leaves it at the value it had before this constructor body ran.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.EN:
                    Descripcion = "Complete 6 levels from world 2 with min movements";
                    break;
                case cPrefijo.cTipoIdioma.SPA:
                    Descripcion = "Completa 6 fases del mundo 2 en min movimientos";
                    break;
                case cPrefijo.cTipoIdioma.FR:
                    Descripcion = "Completa 6 fases del mundo 2 con los min movimientos";
                    break;

            }

        }

        protected override void TestComprobacion()
        {

        }

        public override void DrawObtencionExtended() { }
        public override void DrawDescripcionExtended() { }
    }
}
