namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Logro: cada subclase pone su descripción y su regla (TestComprobacion), que el gestor de
    /// logros prueba mientras está bloqueado. Activar(true) lo desbloquea una sola vez y lo anuncia.
    /// </summary>
    public abstract class cLogroGenerico
    {
        protected cBase dBase;
        protected internal string Descripcion = "";
        protected internal bool oculto = false;
        protected internal int Puntos = 0;

        public cLogroGenerico(cBase dBase)
        {
            this.dBase = dBase;
        }

        public bool Activado { get; internal set; }

        protected void Activar(bool value)
        {
            if (value && !Activado)
                dBase.SubGame.LogroManager.AnunciarLogro(this);
            Activado = value;
        }

        internal void Comprobar()
        {
            TestComprobacion();
        }

        protected abstract void TestComprobacion();

        public abstract void DrawObtencionExtended();

        public abstract void DrawDescripcionExtended();
    }
}
