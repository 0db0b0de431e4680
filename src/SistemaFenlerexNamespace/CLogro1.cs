
/*
 * An achievement whose constructor keeps the extended base and picks its description by the
 * current language (English, Spanish or French); the check and both draw hooks are overridden with
 * empty bodies.
 */
namespace SistemaFenlerexNamespace
{ 
    public class cLogro1:cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro1(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Any other language matches no case, so Descripcion keeps its earlier value.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.EN:
                    Descripcion = "Unlock world 2";
                    break;
                case cPrefijo.cTipoIdioma.SPA:
                    Descripcion = "Desbloquea mundo 2";
                    break;
                case cPrefijo.cTipoIdioma.FR:
                    Descripcion = "Debloque le monde 2";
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
