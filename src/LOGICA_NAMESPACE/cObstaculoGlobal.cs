/*
 * Composite obstacle that owns one instance of each obstacle kind and forwards calls to whichever
 * kind is active. ActivarNuevo picks a kind at random, using weights that blend from start values
 * to end values as the distance travelled grows, then places and resets that child. Update,
 * drawing, Drawable, GetX and ComprobarMovimiento go only to the active child. ActivarLuces and
 * Reset reach every child.
 */
#region Using directives

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.Collections.Generic;

using SistemaFenlerexNamespace;

#endregion

namespace LOGICA_NAMESPACE
{
    public class cObstaculoGlobal : cObstaculoGenerico
    {
        /// <summary>
        /// Until ActivarNuevo runs, tipoActivo holds the enum default 0, so calls go to
        /// listaObstaculos[0].
        /// </summary>
        cTipo tipoActivo;

        List<cObstaculoGenerico> listaObstaculos = new List<cObstaculoGenerico>();
        List<cTipo> listaTiposObstaculos = new List<cTipo>();
        List<int> listaProbabilidadesComienzo = new List<int>();
        List<int> listaProbabilidadesFin = new List<int>();
        List<int> listaProbabilidadesIntermedia = new List<int>();
        /// <summary>
        /// Recomputed on every random pick from the current distance.
        /// </summary>
        int sumaTotalProbabilidades; 
        
        

        public cObstaculoGlobal(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            // The order of these Adds must match the numeric cTipo values. (int)tipoActivo indexes
            // this list, and NuevoTipoAleatorio turns a weight index back into a cTipo.
            listaObstaculos.Add(new cFurgonetaObstaculo(dBaseExtendida));
            listaObstaculos.Add(new cMuro(dBaseExtendida));
            listaObstaculos.Add(new cCocheObstaculo(dBaseExtendida));
            listaObstaculos.Add(new cAgente(dBaseExtendida));
            listaObstaculos.Add(new cNada(dBaseExtendida));
            // Weights are (start, end) pairs. At distance 0 the total is 20+40+25+40+90 = 215, and
            // at 13000 it is 40+20+45+20+2 = 127.
            DefinirProbabilidad(cTipo.furgonetaObstaculo, 20, 40);
            DefinirProbabilidad(cTipo.muros, 40, 20);
            DefinirProbabilidad(cTipo.cocheObstaculo, 25, 45);
            DefinirProbabilidad(cTipo.agente, 40, 20);
            DefinirProbabilidad(cTipo.nada, 90, 2);
        }

        private void DefinirProbabilidad(cTipo tipo, int probabilidadSalidaComienzo, int probabilidadSalidaFin)
        {
            AnadirProbabilidades(tipo, probabilidadSalidaComienzo, probabilidadSalidaFin);
        }

        private void AnadirProbabilidades(cTipo tipo, int probabilidadSalidaComienzo, int probabilidadSalidaFin)
        {
            listaTiposObstaculos.Add(tipo);
            listaProbabilidadesComienzo.Add(probabilidadSalidaComienzo);
            listaProbabilidadesFin.Add(probabilidadSalidaFin);
            listaProbabilidadesIntermedia.Add(0);
        }

        private void CalcularProbabilidadesIntermediasEnBaseADistanciaRecorrida()
        {
            sumaTotalProbabilidades = 0; 
            // fTEST is distance / 13000 and is not clamped. At 6500 it is 0.5, and the van's
            // weight becomes 0.5×20 + 0.5×40 = 30. Past 13000 the blend extrapolates; Math.Abs
            // keeps each weight non-negative before the int cast truncates it.
            float fTEST = dBaseExtendida.DistanciaActualRecorrida / 13000f;
            for (int i = 0; i < listaProbabilidadesIntermedia.Count; i++)
            {
                listaProbabilidadesIntermedia[i] = (int)Math.Abs((1f - fTEST) * listaProbabilidadesComienzo[i] + fTEST * listaProbabilidadesFin[i]);
                sumaTotalProbabilidades += listaProbabilidadesIntermedia[i];
            }
        }


        

        public override void ActivarLuces()
        {
            for (int i = 0; i < listaObstaculos.Count; i++) { listaObstaculos[i].ActivarLuces(); }
        }

        public override void Reset()
        {
            for (int i = 0; i < listaObstaculos.Count; i++) { listaObstaculos[i].Reset(); }
        }

        public override void ComprobarMovimiento()
        {
            listaObstaculos[(int)tipoActivo].ComprobarMovimiento();
        }

        public override void ComprobarObstaculoSobrePersonaje(bool jugando)
        {
            listaObstaculos[(int)tipoActivo].ActivarLuces();
        }

        private cTipo NuevoTipoAleatorio
        {
            get
            {
                CalcularProbabilidadesIntermediasEnBaseADistanciaRecorrida();
                // Random.Next excludes its upper bound, so the roll is 0 to sum−1. With a total of
                // 215 the cumulative limits are 20, 60, 85, 125 and 215, so a roll of 70 returns
                // index 2. If the sum is 0 the roll is 0, no limit exceeds it, and nada is
                // returned.
                float fTEST = dBaseExtendida.Random.Next(0, sumaTotalProbabilidades);
                int limInferior = 0;
                for (int i = 0; i < listaProbabilidadesIntermedia.Count; i++) 
                {
                    limInferior += listaProbabilidadesIntermedia[i];
                    if (fTEST < limInferior) { return (cTipo)i; }
                }
                return cTipo.nada;
            }
        }

        public override void ActivarNuevo(Vector3 pos)
        {
            tipoActivo = NuevoTipoAleatorio;
            listaObstaculos[(int)tipoActivo].ActivarNuevo(pos);
            // Reset comes after placement: it clears LuzMaxima, restarts the spline and clears the
            // trigger flag, and leaves the new position in place.
            listaObstaculos[(int)tipoActivo].Reset();
        }

        public override void SubDrawShadow(Matrix shadow)
        {
            listaObstaculos[(int)tipoActivo].SubDrawShadow(shadow);
        }

        public override bool Drawable
        {
            get
            {
                return listaObstaculos[(int)tipoActivo].Drawable;
            }
        }

        public override void SubDraw()
        {
            listaObstaculos[(int)tipoActivo].SubDraw();
        }

        public override void Update(bool jugando)
        {
            listaObstaculos[(int)tipoActivo].Update(jugando);
        }

        public override float GetX()
        {
            return listaObstaculos[(int)tipoActivo].GetX();
        }
    }
}
