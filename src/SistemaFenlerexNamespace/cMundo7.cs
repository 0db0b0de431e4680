/*
 * Declares world 7 as a cMundoGenericoExtendido with background rotation speed 0.00025 and
 * Especial set.
 */
namespace SistemaFenlerexNamespace
{
    public class cMundo7 : cMundoGenericoExtendido
    {
        public cMundo7(cBaseExtendida dBaseExtendida) : base(dBaseExtendida, 7, (int)-1, 1, true)
        {
            this.velocidadRotacionFondoEscenario = 0.00025f;

            this.Especial = true;
        }
    }
}
