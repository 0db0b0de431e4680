/*
 * Serves as the base for obstacles. Every hook is an empty virtual that subclasses override. Draw
 * and DrawShadow pass on to SubDraw and SubDrawShadow only when Drawable is true, and by default
 * it returns false.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cObstaculoGenerico
    {

        public enum cTipo
        {
            furgonetaObstaculo,
            muros,
            cocheObstaculo,
            agente,
            nada,            
        }

        /// <summary>
        /// Shared by all obstacle types and never reset, so each instance gets a distinct index in
        /// creation order.
        /// </summary>
        private static int _INDEX;
  
        protected int index;

        protected cBaseExtendida dBaseExtendida;        

        public cObstaculoGenerico(cBaseExtendida dBaseExtendida)
        {
            index = _INDEX; _INDEX++;
            this.dBaseExtendida = dBaseExtendida;
        }        

        public virtual void ActivarLuces()
        {
        }

        public virtual void Reset()
        { 
        }
  
        public virtual void ComprobarMovimiento() 
        {
        }  

        public virtual void ComprobarObstaculoSobrePersonaje(bool jugando) 
        {
        }

        public virtual void ActivarNuevo(Vector3 pos)
        {
        }

        public void DrawShadow(Matrix shadow)
        {
            if (Drawable)
            {
                SubDrawShadow(shadow);
            }
        }

        public virtual void SubDrawShadow(Matrix shadow)
        {
        }

        public void Draw()
        {
            if (Drawable)
            {
                SubDraw();
            }
        }

        /// <summary>
        /// A subclass must override this to return true for Draw and DrawShadow to reach SubDraw
        /// and SubDrawShadow.
        /// </summary>
        public virtual bool Drawable 
        {
            get { return false; }
        }

        public virtual void SubDraw()
        {
        }

        public virtual void Update(bool jugando) 
        {
        }

        public virtual float GetX()
        {
            return 0;
        }
    }
}
