/*
 * World 10: passes 10, 0, 1 and true to the base, then sets velocidadRotacionFondoEscenario to
 * 0.00025 and marks itself Especial.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cMundo10.
    /// </summary>
    public class cMundo10 : cMundoGenericoExtendido
    {
        public cMundo10(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 10, 0, 1, true)
        {
            velocidadRotacionFondoEscenario = 0.00025f * 1f;
            Especial = true;
        }

        
    }
}
