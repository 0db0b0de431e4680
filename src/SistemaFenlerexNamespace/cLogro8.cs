/*
 * Achievement whose description asks for three stars to be picked up in a single movement. The
 * constructor stores the cBaseExtendida reference and sets the description for the current
 * language.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro8.
    /// </summary>
    public class cLogro8 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            
            // Each of the three branches has its own translation; for any other language value no
            // case matches and Descripcion keeps its prior value.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Pick 3 stars in one movement";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Coge 3 estrellas en un solo movimiento";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Atrappe 3 etoiles d'un seul mouvement";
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
