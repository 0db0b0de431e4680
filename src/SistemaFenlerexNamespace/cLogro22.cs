/*
 * Achievement that activates once every achievement listed before it in LogroManager.ListaLogros
 * is active. TestComprobacion scans the list up to its own position and calls Activar(true) only
 * when no earlier entry is inactive.
 */
#region Using directives
#endregion

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Descripción breve de cLogro22.
    /// </summary>
    public class cLogro22 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro22(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Unlock all challenges until this one";
                    break;
                case cPrefijo.cTipoIdioma.español:
                    Descripcion = "Obtener todos los logros anteriores a este";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Obtener todos los logros anteriores a este";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
            bool passed = true;
            // IndexOf(this) is evaluated on every pass. At index 0 the loop runs zero times,
            // passed stays true, and the achievement activates on its first check. A false entry
            // does not stop the loop.
            for (int i = 0; i < dBaseExtendida.SubGame.LogroManager.ListaLogros.IndexOf(this); i++)
            {
                // Only the achievements before this one count, as its description says.
                if (dBaseExtendida.SubGame.LogroManager.ListaLogros[i].Activado == false) { passed = false; }
            }
            if (passed) { Activar(true); }
        }

        public override void DrawObtencionExtended()
        {

        }

        public override void DrawDescripcionExtended()
        {

        }
    }
}
