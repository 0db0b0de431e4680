/*
 * World 1: passes 1, 1, 9 and false to cMundoGenericoExtendido and adds nothing else.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cMundo1.
    /// </summary>
    public class cMundo1 : cMundoGenericoExtendido
    {
        public cMundo1(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 1, 1, 9, false)
        {
        }
    }
}
