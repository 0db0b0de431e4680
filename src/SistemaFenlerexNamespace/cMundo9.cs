/*
 * Defines world 9 as a cMundoGenericoExtendido built with base arguments 9, -3, 1 and true, then
 * adjusts two settings.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cMundo9 : cMundoGenericoExtendido
    {
        public cMundo9(cBaseExtendida dBaseExtendida) : base(dBaseExtendida, 9,-3,1,true)
        {
            // Uses a slow background rotation speed of 0.00025 and marks the world as Especial.
            velocidadRotacionFondoEscenario = 0.00025f;
            Especial = true;
        }
    }

    
}
