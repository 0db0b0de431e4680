/*
 * Declares world 8 as a cMundoGenericoExtendido with background rotation speed 0.00025 and
 * Especial set.
 */
namespace SistemaFenlerexNamespace
{
    public class cMundo8 : cMundoGenericoExtendido
    {
        public cMundo8(cBaseExtendida dBaseExtendida) : base(dBaseExtendida, 8, (int)-2, 1, true)
        {
            this.velocidadRotacionFondoEscenario = 0.00025f;

            this.Especial = true;
        }
    }
}
