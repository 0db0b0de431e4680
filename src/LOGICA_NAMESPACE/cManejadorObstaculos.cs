/*
 * Keeps a fixed ring of six obstacles and twenty-four coins that scroll left and are moved to the
 * far right once they pass X -0.5. The constructor fills both lists and then lays them out, so
 * CargarObstaculos must run before any placement, Update or Draw. Every other method walks the two
 * lists in the same order. A static counter gives each manager a sequential index.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cManejadorObstaculos
    {
        static cManejadorObstaculos()
        {
            _INDEX = 0;
        }
        /// <summary>
        /// Shared across instances: the first manager gets index 0, the next gets 1, and so on.
        /// </summary>
        private static int _INDEX;
        private int index;
        private const float DIFERENCIAL_ENTRE_OBSTACULOS = 0.2f;
        private const int NUM_MONEDAS = 24;
        private const float DIFERENCIAL_ENTRE_MONEDAS = 0.1f;

        cBaseExtendida dBaseExtendida;

        public cManejadorObstaculos(cBaseExtendida dBaseExtendida)
        {
            index =_INDEX;
            _INDEX++;
            this.dBaseExtendida = dBaseExtendida;
            CargarObstaculos();
            GenerarObstaculosAleatoriosAlInicio();
        }

        List<cObstaculoGlobal> listaObstaculosReal = new List<cObstaculoGlobal>();
        List<cMoneda> listaMonedas = new List<cMoneda>();

        public void GenerarObstaculosAleatoriosAlInicio()
        {
          
            //RECOLOCAR OBSTACULOS
            for (int i = 0; i < 6; i++)
            {
                // Obstacles start at X 0.5, 0.7 and so on up to 1.5, spaced 0.2 apart.
                listaObstaculosReal[i].ActivarNuevo(0.5f *Vector3.UnitX + i * DIFERENCIAL_ENTRE_OBSTACULOS * Vector3.UnitX);
            }
       
            //RECOLOCAR MONEDAS
            for (int i = 0; i < NUM_MONEDAS; i++)
            {
                // Coins start at X 0.5, 0.6 and so on up to 2.8, spaced 0.1 apart.
                listaMonedas[i].ActivarNuevo(0.5f * Vector3.UnitX + i * DIFERENCIAL_ENTRE_MONEDAS * Vector3.UnitX );
            }
        }

        private void CargarObstaculos()
        {

            for (int i = 0; i < 6; i++)
            {
                listaObstaculosReal.Add(new cObstaculoGlobal(dBaseExtendida));
            }

             for (int i = 0; i < NUM_MONEDAS; i++)
             {
                 listaMonedas.Add(new cMoneda(dBaseExtendida));
             }
        }
        public void ActivarLuces()
        {
            for (int i = 0; i < listaObstaculosReal.Count; i++)
            {
                listaObstaculosReal[i].ActivarLuces();
            }
            for (int i = 0; i < listaMonedas.Count; i++)
            {
                listaMonedas[i].ActivarLuces();
            }
        }

        public void Reset()
        {
            for (int i = 0; i < listaObstaculosReal.Count; i++)
            {
                listaObstaculosReal[i].Reset();
            }
            for (int i = 0; i < listaMonedas.Count; i++)
            {
                listaMonedas[i].Reset();
            }
        }

        public void DrawShadow(Matrix shadow)
        {
            // These fixed counts match the lists because CargarObstaculos adds exactly 6 obstacles
            // and NUM_MONEDAS coins.
            for (int i = 0; i < 6; i++)
            {
                listaObstaculosReal[i].DrawShadow(shadow);
            }
            
            for (int i = 0; i < NUM_MONEDAS; i++)
            {
                listaMonedas[i].SubDrawShadow(shadow);
            }
        }

        public void Draw()
        {
            for (int i = 0; i < 6; i++)
            {
                listaObstaculosReal[i].Draw();
            }

            for (int i = 0; i < NUM_MONEDAS; i++)
            {
                listaMonedas[i].SubDraw();
            }
        }

        public void Update(bool jugando)
        {
            for (int i = 0; i < 6; i++)
            {
                // A recycled obstacle jumps 0.2 + 1 = 1.2, which is six spacings, so the ring
                // keeps its gaps. For example, an obstacle at -0.51 moves to 0.69. GetX is read
                // after Reset.
                if (listaObstaculosReal[i].GetX() < -0.5f)
                {
                    listaObstaculosReal[i].Reset();
                    listaObstaculosReal[i].ActivarNuevo((listaObstaculosReal[i].GetX() + DIFERENCIAL_ENTRE_OBSTACULOS) * Vector3.UnitX + 1 * Vector3.UnitX );
                }
                listaObstaculosReal[i].Update(jugando);
            }

            for (int i = 0; i < NUM_MONEDAS; i++)
            {
                // Unlike obstacles, coins update before the recycle check.
                listaMonedas[i].Update(jugando);

                if (listaMonedas[i].GetX() < -0.5f)
                {
                    listaMonedas[i].Reset();
                    // A recycled coin jumps 0.1 + 2.3 = 2.4, which is twenty-four coin spacings;
                    // for example, -0.52 becomes 1.88.
                    listaMonedas[i].ActivarNuevo((listaMonedas[i].GetX() + DIFERENCIAL_ENTRE_MONEDAS) * Vector3.UnitX  + 2.3f * Vector3.UnitX );
                }
            }
        }
    }
}
