/*
 * Provides a full-screen quad that shows a 2D light map whose strength follows
 * GlobalIlumination2D. The constructor registers the instance on the shared base, builds inverted
 * textures for nine light types, and preallocates a pool of 130 lights. ActivarLuz takes pool
 * entries in order. Generate renders a black quad plus every active light into a 512×512 target
 * and uses it as this quad's texture, which Draw then shows. Light generation, updates and drawing
 * run only while GlobalIlumination2D is below 1; Reset empties the active list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace {
    /// <summary>
    /// El objetivo de esta clase es que dispondremos de luces 2D que se dibujaran en el mundo 2D
    /// sin tener en cuenta la perspectiva y en evitar de usar cálculos en tiempo de ejecución.
    /// </summary>
    public class cManejadorIluminacion2D : cFondo {
        private cBaseExtendida dBaseExtendida;

        cFondo fondoNieblaTrasero;
        cFondo fondoNieblaDelantero;
        cFondo fondoNegro;

        RenderTarget2D renderTarget;

        static BlendState blendState = new BlendState();

        /// <summary>
        /// Size of the light pool created in the constructor.
        /// </summary>
        const int MAX_LUCES = 130;

        /// <summary>
        /// Number of light textures, "luz_1" to "luz_9".
        /// </summary>
        public const int NUM_LIGTH_TYPES = 9;

        /// <summary>
        /// The active list is always a prefix of the pool, in order, because ActivarLuz uses the
        /// current count as the pool index.
        /// </summary>
        private List<cLight2D> static_listaLuces = new List<cLight2D>();
        private List<cLight2D> dinamic_listaLucesActivadas = new List<cLight2D>();

        public cManejadorIluminacion2D(cBaseExtendida dBaseExtendida) : base(dBaseExtendida, "invisible", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO) {
            this.dBaseExtendida = dBaseExtendida;
            fixedResolution = false;
            // Registering here lets cLogica reach this object through the shared base.
            dBaseExtendida.ManejadorIluminacion2D = this;

            for (int indice = 0; indice < NUM_LIGTH_TYPES; indice++) {
                // Each "luz_n" texture is inverted and stored under "luzColorManual_n", for n from
                // 1 to 9.
                dBaseExtendida.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente("luzColorManual_" + (indice + 1).ToString(), dBaseExtendida.Utils.GenerateTotalInverseTexture2D(dBase.GetTexture("luz_" + (indice + 1).ToString())));
            }

            // The fog quads cover twice the screen size; the rear fog starts at Fading 0.
            fondoNieblaTrasero = new cFondo(dBaseExtendida, "blanco", new Vector2(512, -384), 2 * new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);
            fondoNieblaTrasero.Fading = 0f;
            fondoNieblaDelantero = new cFondo(dBaseExtendida, "blanco", new Vector2(512, -384), 2 * new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);

            fondoNegro = new cFondo(dBaseExtendida, "negro", new Vector2(512, -384), 2 * new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);

            // All lights are created up front at the screen centre, size 330 and blue, so
            // activating one allocates nothing.
            for (int i = 0; i < MAX_LUCES; i++) {
                static_listaLuces.Add(new cLight2D(dBaseExtendida, "luz_1", new Vector2(512, -384), 330 * Vector2.One, cPrefijo.cTipoPrefijo.NINGUNO));
                static_listaLuces[i].DiffuseColor = Color.Blue.ToVector3();
            }

            // The light map is 512×512 and is stretched over the 1024×768 quad.
            renderTarget = new RenderTarget2D(dBase.Game.GraphicsDevice, 512, 512);
        }

        public void Reset() {
            // Emptying the list makes the next ActivarLuz start again at pool entry 0.
            dinamic_listaLucesActivadas.Clear();     
            for (int i = 0; i < static_listaLuces.Count; i++) {
                static_listaLuces[i].Reset();
            }
        }


        public void ActivarLuz(cObjeto3D  planoAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, Color color, string tipo, float intensityA, float intensityB, float timeVariation, float speed, bool detras) {
            // For example, with 3 lights active, pool entry 3 is activated and appended.
            int indice = dinamic_listaLucesActivadas.Count;
            // Activating when all 130 lights are already active throws.
            if (indice >= MAX_LUCES) throw new Exception("MAX_LUCES es " + MAX_LUCES.ToString() + " > " + indice.ToString());
            dinamic_listaLucesActivadas.Add(static_listaLuces[indice]);
            static_listaLuces[indice].Activar(planoAsociado, sca1, sca2, offset, tipo, color, intensityA, intensityB, timeVariation, speed, detras);
        }

        public void Generate() {
            if (dBaseExtendida.GlobalIlumination2D < 1.0f) {

                // The clear to white happens before the light-map target is bound.
                dBase.Game.GraphicsDevice.Clear(Color.White);
                dBase.Game.GraphicsDevice.SetRenderTarget(renderTarget);

                fondoNegro.Draw();

                for (int indice = 0; indice < dinamic_listaLucesActivadas.Count; indice++) {
                    dinamic_listaLucesActivadas[indice].Generate();
                }
                dBase.Game.GraphicsDevice.SetRenderTarget(null);

                // The finished light map becomes this quad's texture for Draw.
                this.ForceTextureForVideo(renderTarget);
            }
        }

        public void Update() {
            // The front fog follows GlobalFog2D on every call, even when lights are not updated.
            fondoNieblaDelantero.Fading = dBaseExtendida.GlobalFog2D;

            if (dBaseExtendida.GlobalIlumination2D < 1.0f) {
                for (int indice = 0; indice < dinamic_listaLucesActivadas.Count; indice++) {
                    dinamic_listaLucesActivadas[indice].Update();
                }
            }
        }

        public void DrawfondoColorDetrasDeTodo() {
            if (dBaseExtendida.GlobalIlumination2D < 1.0f) {
                for (int indice = 0; indice < dinamic_listaLucesActivadas.Count; indice++) {
                    dinamic_listaLucesActivadas[indice].DrawfondoColorDetrasDeTodo();
                }
            }
        }

        public void DrawfondoColorDelanteDeTodo() {
            // The front fog is drawn whatever the light level.
            fondoNieblaDelantero.Draw();

            if (dBaseExtendida.GlobalIlumination2D < 1.0f) {
                for (int indice = 0; indice < dinamic_listaLucesActivadas.Count; indice++) {
                    dinamic_listaLucesActivadas[indice].DrawfondoColorDelanteDeTodo();
                }
            }
        }

        public override void Draw() {
            if (dBaseExtendida.GlobalIlumination2D < 1.0f) {
                // Opacity grows as the light level drops: 0.3 gives a Fading of 0.7, and at 1.0
                // nothing is drawn.
                this.Fading = 1-dBaseExtendida.GlobalIlumination2D;
                base.Draw();
            }
        }
    }
}
