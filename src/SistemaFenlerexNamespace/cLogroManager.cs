/*
 * Keeps the achievement list and shows unlock notices one at a time. Each Update runs the rule of
 * every locked achievement. An achievement that unlocks calls AnunciarLogro, which queues it. When
 * the timer is at zero and the queue is not empty, the next achievement is shown for
 * SEGUNDOS_AVISO seconds. Write and Read store the unlocked flags by list position.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Lista de logros: prueba cada frame los bloqueados, anuncia durante unos segundos los que se
    /// desbloquean, y guarda y lee cuáles lo están.
    /// </summary>
    public class cLogroManager
    {
        private const float SEGUNDOS_AVISO = 4f;

        private cBase dBase;
        /// <summary>
        /// Several achievements that unlock in the same frame are shown one after another, so a
        /// later one does not overwrite an earlier one.
        /// </summary>
        private Queue<cLogroGenerico> colaAvisos = new Queue<cLogroGenerico>();
        private cLogroGenerico logroAnunciado;
        private cTimer temporizadorAviso;
        private cTexto2D textoAviso;

        public List<cLogroGenerico> ListaLogros = new List<cLogroGenerico>();

        public cLogroManager(cBase dBase)
        {
            this.dBase = dBase;
            temporizadorAviso = new cTimer(dBase);
            textoAviso = new cTexto2D(dBase);
            textoAviso.Position2D = new Vector2(512, -20);
            textoAviso.Size = 28;
            textoAviso.Color = Color.Gold;
        }

        public void Update()
        {
            for (int i = 0; i < ListaLogros.Count; i++)
            {
                if (!ListaLogros[i].Activado)
                    ListaLogros[i].Comprobar();
            }
            // A queued notice waits until the current one's timer reaches zero, so two unlocks in
            // the same frame are shown one after the other.
            if (temporizadorAviso.GetZero() && colaAvisos.Count > 0)
            {
                logroAnunciado = colaAvisos.Dequeue();
                textoAviso.Texto = "Achievement unlocked: " + logroAnunciado.Descripcion;
                temporizadorAviso.ActualTime = SEGUNDOS_AVISO;
            }
            textoAviso.Fading = temporizadorAviso.ActualTime;
            temporizadorAviso.Update();
        }

        internal void AnunciarLogro(cLogroGenerico logro)
        {
            colaAvisos.Enqueue(logro);
        }

        public void Draw()
        {
            // logroAnunciado is null until the first notice starts, so returning while the timer
            // is at zero also avoids using that null.
            if (temporizadorAviso.GetZero()) return;
            textoAviso.Draw();
            logroAnunciado.DrawObtencionExtended();
        }

        /// <summary>
        /// Línea de la lista de logros; los ocultos no enseñan su texto mientras están bloqueados.
        /// </summary>
        public string GetLinea(cLogroGenerico logro)
        {
            string descripcion = logro.oculto && !logro.Activado ? "???" : logro.Descripcion;
            return (logro.Activado ? "[X] " : "[ ] ") + descripcion + (logro.Puntos > 0 ? "  (" + logro.Puntos + ")" : "");
        }

        #region FICHERO
        /// <summary>
        /// The format is an Int32 count followed by one bool per achievement, in list order, so the
        /// list must be built in the same order before Read.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(ListaLogros.Count);
            foreach (cLogroGenerico logro in ListaLogros)
                writer.Write(logro.Activado);
        }

        public void Read(BinaryReader reader)
        {
            int numLogros = reader.ReadInt32();
            for (int i = 0; i < numLogros; i++)
            {
                bool activado = reader.ReadBoolean();
                // Extra saved entries are still read, which keeps the stream in step. Setting
                // Activado here bypasses Activar, so a loaded unlock is not announced.
                if (i < ListaLogros.Count) ListaLogros[i].Activado = activado;
            }
        }
        #endregion
    }
}
