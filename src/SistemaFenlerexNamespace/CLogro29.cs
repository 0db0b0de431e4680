
/*
 * A hidden achievement that stores the extended base, sets the inherited oculto flag and assigns
 * the same description text for every handled language; its check and draw hooks are empty
 * overrides.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro29:cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro29(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Sets the inherited hidden flag before the description is chosen.
            oculto = true;


            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.EN:
                    Descripcion = "Placeholder";
                    break;
                case cPrefijo.cTipoIdioma.SPA:
                    Descripcion = "Placeholder";
                    break;
                case cPrefijo.cTipoIdioma.FR:
                    Descripcion = "Placeholder";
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
