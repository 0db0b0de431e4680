/*
 * An achievement with a localised description. It is activated once the distance travelled since
 * the start, NumKilometrosRecorridosDesdeElPrincipio, reaches 100. Languages other than en, es and
 * fr leave the description as the base set it. The two extended draw hooks are empty, so nothing
 * is drawn beyond what the base draws.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;

    public class cLogro4 : cLogroGenerico //OLE100STARS
    {
        private cBaseExtendida dBaseExtendida;


        public cLogro4(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Any language outside the three cases keeps whatever Descripcion the base constructor
            // left.
            switch (cPrefijo.GetTipoIdioma()) {
                
                
                case cPrefijo.cTipoIdioma.en:
                   this.Descripcion = "Pick more than 100 stars";

                    break;
                case cPrefijo.cTipoIdioma.es:
                    this.Descripcion = "Coge mas de 100 estrellas";

                    break;
                case cPrefijo.cTipoIdioma.fr:
                    this.Descripcion = "Atrappe plus de 100 etoiles";

                    break;
                default:
                    break;

            }


            

            
        }

     

        protected override void TestComprobacion()
        {
  
            // The threshold is inclusive, so exactly 100 activates.
            if (dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio >= 100)
            {
                this.Activar(true);
            }
        }

       
       

        /// <summary>
        /// Empty override, so nothing extra is drawn when the achievement is obtained.
        /// </summary>
        public override void DrawObtencionExtended()
        {
            
        }

        public override void DrawDescripcionExtended()
        {

        }



    }
}
