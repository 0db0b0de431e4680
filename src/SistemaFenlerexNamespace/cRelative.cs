namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Punto del texto al que se refiere Position2D en cTexto2D: su centro o su borde izquierdo.
    /// </summary>
    public enum cRelative
    {
        centro,
        izquierda,
    }
}
