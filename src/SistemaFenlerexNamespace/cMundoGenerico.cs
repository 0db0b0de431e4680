namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Tarjeta de un mundo en el menú de mundos. Se apunta en el sistema al crearse, y su orden
    /// de creación es su índice (indiceMundoActual).
    /// </summary>
    public abstract class cMundoGenerico
    {
        public cMundoGenerico(cBase dBase)
        {
            dBase.listaMundos.Add(this);
        }

        /// <summary>
        /// Si la tarjeta está dentro de posX ± r.
        /// </summary>
        public abstract bool IsInLimits(float posX, float r);
    }
}
