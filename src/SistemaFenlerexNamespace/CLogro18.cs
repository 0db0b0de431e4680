/*
 * An achievement whose constructor stores the extended base and sets its description for English,
 * Spanish or French; TestComprobacion and both draw hooks are empty overrides.
 */
using System.Linq;

namespace SistemaFenlerexNamespace
{
    public class cLogro18 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro18(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Only these three language values are handled. For any other value the switch sets
            // nothing and Descripcion keeps whatever it held before this constructor body ran.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.EN:
                    Descripcion = "Complete 9 levels from world 1 with min movements";
                    break;
                case cPrefijo.cTipoIdioma.SPA:
                    Descripcion = "Completa 9 fases del mundo 1 en min movimientos";
                    break;
                case cPrefijo.cTipoIdioma.FR:
                    Descripcion = "Completa 9 fases de mundo 1 en min movimientos";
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
