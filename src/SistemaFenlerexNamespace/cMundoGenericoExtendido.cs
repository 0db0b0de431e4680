/*
 * Shows a world entry on a scrolling menu: an animated background feeds its current frame texture
 * to a button. Update positions, rotates and scales that button each frame. The constructor
 * registers the instance in the shared ListaMundosTotal and calls Update once so the entry starts
 * in place. Fading is stored on the button and changed by frame time.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using LOGICA_NAMESPACE;

namespace SistemaFenlerexNamespace
{
    public class cMundoGenericoExtendido:cMundoGenerico
    {
        protected cBaseExtendida dBaseExtendida;
        private int indexMundo;
        private int indexPosicion;

        private cFondoAnimado animacionEscenario;
        private cBoton fondoEscenario;

        private float posicionActual;

        protected float velocidadRotacionFondoEscenario;

        public bool MundoJugable=true;

        protected bool Especial;

        protected Vector2 escalaNormal=360 * Vector2.One;

        public cMundoGenericoExtendido(cBaseExtendida dBaseExtendida, int indexMundo, int indexPosicion, int numFrames, bool fondoEscenarioConPrefijo)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            this.indexMundo = indexMundo;
            this.indexPosicion = indexPosicion;
            this.dBaseExtendida.ListaMundosTotal.Add(this);


            cPrefijo.cTipoPrefijo tipoPrefijoFondoEscenario = cPrefijo.cTipoPrefijo.normal;
            if (fondoEscenarioConPrefijo)
            {
                // Loads the background textures with the maximaResolucion prefix instead of the
                // normal one.
                tipoPrefijoFondoEscenario = cPrefijo.cTipoPrefijo.maximaResolucion;
            }

            animacionEscenario = new cFondoAnimado(dBaseExtendida, "fondoMiniMapa_" + indexMundo.ToString(), cFondo.POSICIONATOMARPORCULO2D, Vector2.One, numFrames,tipoPrefijoFondoEscenario,true);
            // The initial Y drops by 50 for odd world indices: index 3 gives -470 and index 2
            // gives -420.
            fondoEscenario = new cBoton(dBaseExtendida, "fondoMiniMapa_" + indexMundo.ToString() + "_1", new Vector2(512, -420 - (indexMundo%2)*50), escalaNormal * Vector2.One, tipoPrefijoFondoEscenario);
         
            Update();
        }

        public override bool IsInLimits(float posX, float r)
        {
            // An open interval: true only when the button's X lies strictly between posX - r and
            // posX + r.
            return fondoEscenario.Position2D.X > posX - r && fondoEscenario.Position2D.X < posX + r;
        }

        public bool Terminado
        {
            get
            {
                return false;
            }
        }

        public int GetNumStarsFormUnlockedLevels()
        {
            return 0;
        }        
        
        public void IncrementarFading(float f)
        {
            // f is a rate per second, so f = 2 over a 16 ms frame adds 0.032; no clamp is applied
            // here.
            Fading += f * dBaseExtendida.LastMilliseconds / 1000f;
        }

        public void DecrementarFading(float f)
        {
            Fading -= f * dBaseExtendida.LastMilliseconds / 1000f;
        }

        public float Fading
        {                                             
            get
            {
                return fondoEscenario.Fading;
            }
            set
            {
                fondoEscenario.Fading = value;
            }
        }

        public void DrawFondoEscenario()
        {                  
            fondoEscenario.Draw();
        }

        public void Update()
        {
            // Worlds sit 512 apart along the menu: with a menu offset of 0, indexPosicion 1 gives
            // 532, and the button is placed at 502.
            posicionActual = 20 + dBaseExtendida.DesplazamientoActualMenu + 512 * indexPosicion;

            animacionEscenario.Update(24);
            // The animation is advanced first so the button picks up this frame's texture name.
            fondoEscenario.TextureNameWithManualSufix = animacionEscenario.TextureName;

            // Rotation accumulates frame time times the rate, which stays 0 unless a subclass sets
            // it.
            fondoEscenario.Rotation2D += velocidadRotacionFondoEscenario * dBaseExtendida.LastMilliseconds;
            fondoEscenario.Position2DX = posicionActual-30;

            fondoEscenario.CubicScale = true;
            // Scale and cubic scaling are reapplied on every call, overriding any change made
            // elsewhere between updates.
            fondoEscenario.Scale2D = escalaNormal;
        }
    }
}
