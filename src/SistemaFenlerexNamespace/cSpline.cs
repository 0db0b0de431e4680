using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Curva Catmull-Rom que pasa por sus puntos. Cada tramo entre dos puntos mide 100 pasos:
    /// Update(1) avanza una centésima de tramo. El último punto añadido dice si la curva es cerrada,
    /// y entonces sus tangentes dan la vuelta hasta el primer punto.
    /// </summary>
    public class cSpline
    {
        private const float PASOS_POR_TRAMO = 100f;

        private cBase dBase;
        private List<Vector3> listaPuntos = new List<Vector3>();
        private bool cerrada = false;
        private float posicionActual = 0;

        public cSpline(cBase dBase)
        {
            this.dBase = dBase;
        }

        #region PUNTOS
        public void AddPoint(Vector3 punto, bool cierra)
        {
            listaPuntos.Add(punto);
            cerrada = cierra;
        }

        public void AddPoint2D(Vector2 punto, bool cierra)
        {
            AddPoint(new Vector3(punto, 0), cierra);
        }

        public void Clear()
        {
            listaPuntos.Clear();
            cerrada = false;
            posicionActual = 0;
        }
        #endregion

        #region AVANCE
        /// <summary>
        /// Avanza y, al pasar del final, vuelve a empezar.
        /// </summary>
        public void Update(float paso)
        {
            float longitud = NumTramos;
            if (longitud <= 0) return;
            posicionActual = (posicionActual + paso / PASOS_POR_TRAMO) % longitud;
        }

        /// <summary>
        /// Avanza hasta el último punto y se queda allí.
        /// </summary>
        public void UpdateUntilEnd(float paso)
        {
            posicionActual = MathHelper.Min(posicionActual + paso / PASOS_POR_TRAMO, NumTramos);
        }

        public void Restart()
        {
            posicionActual = 0;
        }
        #endregion

        #region LECTURA
        public Vector3 GetActualPoint()
        {
            if (listaPuntos.Count == 0) return Vector3.Zero;
            int tramo = (int)posicionActual;
            if (tramo >= NumTramos) return listaPuntos[listaPuntos.Count - 1];
            return Vector3.CatmullRom(GetPunto(tramo - 1), GetPunto(tramo), GetPunto(tramo + 1), GetPunto(tramo + 2), posicionActual - tramo);
        }

        public Vector2 GetActualPoint2D()
        {
            Vector3 punto = GetActualPoint();
            return new Vector2(punto.X, punto.Y);
        }

        private int NumTramos
        {
            get { return listaPuntos.Count - 1; }
        }

        private Vector3 GetPunto(int indice)
        {
            int n = listaPuntos.Count;
            if (cerrada)
                return listaPuntos[((indice % n) + n) % n];
            return listaPuntos[MathHelper.Clamp(indice, 0, n - 1)];
        }
        #endregion
    }
}
