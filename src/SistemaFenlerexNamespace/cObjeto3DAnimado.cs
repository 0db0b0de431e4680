using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Objeto 3D con clips de animación. El dibujo con skinning es un renderer que no se puede
    /// construir aquí (no hay compilador de shaders), así que se dibuja como un cObjeto3D normal;
    /// el estado de los clips (cuál suena, su tiempo, si ha acabado) sí se lleva de verdad.
    /// </summary>
    public class cObjeto3DAnimado : cObjeto3D
    {
        #region Enums

        public enum cActionType { once, CONTINUA_LOOP }

        #endregion

        #region Constantes

        /// <summary>
        /// Duración de un clip cuando el modelo no trae datos de animación (Tag null).
        /// </summary>
        private const float DURACION_CLIP_POR_DEFECTO = 1000f;

        #endregion

        #region Campos

        /// <summary>
        /// Clips registrados con su duración en milisegundos.
        /// </summary>
        private Dictionary<string, float> duracionesClips = new Dictionary<string, float>();

        private string clipActual = null;
        private cActionType tipoAccionActual = cActionType.once;
        private float tiempoActual = 0f;

        private bool autoLocalWorldParaSkinned = true;

        #endregion

        #region Constructores

        public cObjeto3DAnimado(cBase dBase, string modelName)
            : base(dBase, modelName, cTipoRender.ANIMADA, cTipoPhy.NoPhy)
        {
        }

        public cObjeto3DAnimado(cBase dBase, string modelName, cObjeto3D.cTipoRender tipoRender, cObjeto3D.cTipoPhy tipoPhy)
            : base(dBase, modelName, tipoRender, tipoPhy)
        {
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// El renderer con skinning montaba con esto la matriz raíz de los huesos; con el dibujo
        /// plano solo se guarda.
        /// </summary>
        public bool AutoLocalWorldParaSkinned
        {
            get { return autoLocalWorldParaSkinned; }
            set { autoLocalWorldParaSkinned = value; }
        }

        /// <summary>
        /// True cuando un clip de tipo once ha llegado a su final.
        /// </summary>
        public bool EndState
        {
            get
            {
                return clipActual != null
                    && tipoAccionActual == cActionType.once
                    && ClipActualAcabado();
            }
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Carga la textura (fuera del diccionario) y la usa en todas las mallas.
        /// </summary>
        public void AsignarTexturaSinDiccionario(string name)
        {
            texturaManual = dBase.Game.Content.Load<Texture2D>(dBase.GamePrefix + name);
        }

        /// <summary>
        /// Registra un clip; su duración sale de los datos del modelo si los trae.
        /// </summary>
        public void NewAnimation(string clipName)
        {
            duracionesClips[clipName] = ObtenerDuracionClip(clipName);
        }

        public void Play(string clipName)
        {
            Play(clipName, cActionType.once);
        }

        /// <summary>
        /// Empieza el clip. Si ya es el que suena y no ha acabado, sigue por donde iba (solo cambia
        /// el tipo); si acabó, vuelve a empezar.
        /// </summary>
        public void Play(string clipName, cActionType tipo)
        {
            // Un clip sin registrar se registra al vuelo
            if (!duracionesClips.ContainsKey(clipName))
            {
                NewAnimation(clipName);
            }

            bool mismoClip = clipActual == clipName;

            if (!mismoClip || ClipActualAcabado())
            {
                clipActual = clipName;
                tiempoActual = 0f;
            }

            tipoAccionActual = tipo;
        }

        /// <summary>
        /// Avanza el clip el tiempo del último frame: los clips en bucle vuelven al principio y
        /// los de una vez se paran en su final.
        /// </summary>
        public void Update()
        {
            if (clipActual == null)
            {
                return;
            }

            float duracion = duracionesClips[clipActual];
            tiempoActual += dBase.LastMilliseconds;

            if (tipoAccionActual == cActionType.CONTINUA_LOOP)
            {
                if (duracion > 0f)
                {
                    tiempoActual %= duracion;
                }
                else
                {
                    tiempoActual = 0f;
                }
            }
            else if (tiempoActual > duracion)
            {
                tiempoActual = duracion;
            }
        }

        /// <summary>
        /// Avanza el clip sin dar la vuelta: se queda en su final.
        /// </summary>
        public void UpdateUntilEnd()
        {
            if (clipActual == null)
            {
                return;
            }

            tiempoActual = Math.Min(tiempoActual + dBase.LastMilliseconds, duracionesClips[clipActual]);
        }

        /// <summary>
        /// Sin renderer de skinning, la sombra es la misma que la de un cObjeto3D.
        /// </summary>
        public void DrawSkinnedPlanarShadowWithMatrix(Matrix shadow)
        {
            DrawShadowWithMatrix(shadow);
        }

        #endregion

        #region Métodos privados

        private bool ClipActualAcabado()
        {
            return clipActual != null && tiempoActual >= duracionesClips[clipActual];
        }

        /// <summary>
        /// Duración en milisegundos. Si el Tag del modelo trae datos de animación al estilo del
        /// ejemplo de skinning de XNA (AnimationClips[nombre].Duration), se usa esa; si no, 1 s.
        /// </summary>
        private float ObtenerDuracionClip(string clipName)
        {
            object datos = modelo != null ? modelo.Tag : null;
            if (datos == null)
            {
                return DURACION_CLIP_POR_DEFECTO;
            }

            PropertyInfo propiedadClips = datos.GetType().GetProperty("AnimationClips");
            IDictionary clips = propiedadClips != null ? propiedadClips.GetValue(datos) as IDictionary : datos as IDictionary;

            if (clips == null || !clips.Contains(clipName))
            {
                return DURACION_CLIP_POR_DEFECTO;
            }

            object clip = clips[clipName];
            if (clip is TimeSpan)
            {
                return (float)((TimeSpan)clip).TotalMilliseconds;
            }

            PropertyInfo propiedadDuracion = clip != null ? clip.GetType().GetProperty("Duration") : null;
            if (propiedadDuracion != null && propiedadDuracion.GetValue(clip) is TimeSpan duracion)
            {
                return (float)duracion.TotalMilliseconds;
            }

            return DURACION_CLIP_POR_DEFECTO;
        }

        #endregion
    }
}
