/*
 * Groups four background segments with one obstacle manager and forwards update, light, shadow and
 * draw calls to them. Drawing is split into separate layer calls (third plane, second plane,
 * obstacles, first plane), so the caller decides the paint order. Only obstacles cast shadows.
 * Reset restores every segment, then resets the obstacles and lays them out again.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cPlaneta
    {
        private cBaseExtendida dBaseExtendida;
        private cManejadorObstaculos manejadorObstaculos;
        private List<cSegmentoPlaneta> listaSegmentos = new List<cSegmentoPlaneta>();

        public cPlaneta(cBaseExtendida dBaseExtendida, Vector3 pos)
        {
            this.dBaseExtendida = dBaseExtendida;
            for (int i = 0; i < 4; i++)
            {
                // All four segments receive the same pos.
                listaSegmentos.Add(new cSegmentoPlaneta(dBaseExtendida, pos));
            }
            manejadorObstaculos = new cManejadorObstaculos(dBaseExtendida);
            // The manager constructor has already laid out the obstacles; this Reset resets them
            // and lays them out a second time.
            Reset();
        }

        public void Reset()
        {
            for (int i = 0; i < listaSegmentos.Count; i++)
            {
                listaSegmentos[i].Reset();
            }
            GenerarObstaculosAleatoriosAlInicio();
        }

        private void GenerarObstaculosAleatoriosAlInicio()
        {
            // Reset runs before placement, so each obstacle's state is cleared before it is moved
            // back to its start.
            manejadorObstaculos.Reset();
            manejadorObstaculos.GenerarObstaculosAleatoriosAlInicio();
        }

        public void Update(bool jugando)
        {
            for (int i = 0; i < listaSegmentos.Count; i++)
            {
                listaSegmentos[i].Update();
            }
            // Each frame, the segments update before the manager.
            manejadorObstaculos.Update(jugando);
        }

        public void ActivarLuces()
        {
            for (int i = 0; i < listaSegmentos.Count; i++)
            {
                listaSegmentos[i].ActivarLuces();
            }
            manejadorObstaculos.ActivarLuces();
        }
        
        public void GenerateShadows(Matrix shadow)
        {
            manejadorObstaculos.DrawShadow(shadow);
        }

        public void DrawTercerPlano()
        {
            for (int i = 0; i < listaSegmentos.Count; i++)
            {
                listaSegmentos[i].DrawSegmento3();
            }
        }

        public void DrawSegundoPlano()
        {
            for (int i = 0; i < listaSegmentos.Count; i++)
            {
                listaSegmentos[i].DrawSegmento2();
            }
        }

        public void DrawObstaculos()
        {
            manejadorObstaculos.Draw();
        }

        public void DrawPrimerPlano()
        {
            for (int i = 0; i < listaSegmentos.Count; i++)
            {
                listaSegmentos[i].DrawSegmento1();
            }
        }
    }
}
