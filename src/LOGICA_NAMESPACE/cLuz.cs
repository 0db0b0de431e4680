/*
 * Wraps a single material mesh loaded from "Mallas/luz", scaled to 0.6 and exposed through the
 * public Luz field.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cLuz
    {

        private cBaseExtendida dBaseExtendida;

        public cObjeto3D Luz;
        public cLuz(cBaseExtendida dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            Luz = new cObjeto3D(dBaseExtendida, "Mallas/luz", cObjeto3D.cTipoRender.MATERIAL, cObjeto3D.cTipoPhy.NONE);
            Luz.Scale = 0.6f * Vector3.One;

            // Automatic LocalWorld is off, and nothing in this class sets LocalWorld.
            Luz.AutoLocalWorld = false;

            Luz.LuzMaxima = 1;
        }
      
        public void ActivarLuces()
        {
            
        }

        public void Draw()
        {
            // Each call sets LuzMaxima back to 1; the mesh itself is not drawn here.
            Luz.LuzMaxima = 1;
        }

    }
}
