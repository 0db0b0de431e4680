
/*
 * An achievement that stores the extended base and fills Descripcion according to the language
 * reported by cPrefijo; its check and both draw hooks are overridden with empty bodies.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro3 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro3(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // There is no default case, so a language outside these three leaves Descripcion
            // unchanged.
            switch(cPrefijo.GetTipoIdioma()){
                case cPrefijo.cTipoIdioma.EN:
                    Descripcion = "Unlock world 4";
                    break;
                case cPrefijo.cTipoIdioma.SPA:
                    Descripcion = "Desbloquea mundo 4";
                    break;
                case cPrefijo.cTipoIdioma.FR:
                    Descripcion = "Debloque le monde 4";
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
