
/*
 * An achievement that keeps the extended base and sets a language-specific description in its
 * constructor; TestComprobacion, DrawObtencionExtended and DrawDescripcionExtended are empty
 * overrides.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro2 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro2(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Languages outside English, Spanish and French hit no case and leave Descripcion
            // unchanged.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.EN:
                    Descripcion = "Unlock world 3";
                    break;
                case cPrefijo.cTipoIdioma.SPA:
                    Descripcion = "Desbloquea mundo 3";
                    break;
                case cPrefijo.cTipoIdioma.FR:
                    Descripcion = "Debloque le monde 3";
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
