namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Botones del mando. En PC: A = Espacio, B = Retroceso, X = X, Y = Y, Start = Intro,
    /// Back = Escape (ver cInput).
    /// </summary>
    public enum cPad
    {
        ninguno,
        A,
        B,
        X,
        Y,
        Start,
        Back,
    }
}
