/*
 * Runs one game scene: Update moves the trial-mode banner, the progress bar, explosions, planet,
 * character, van texture, camera and 2D lighting, and DrawWithMotionBlur renders the frame.
 * Drawing first puts the background layers, shadows, character, van and foreground into an
 * off-screen render target, then draws it to the back buffer with the lighting, explosions, bar,
 * newspaper and a noise layer on top. All shared objects live on dBaseExtendida and are created by
 * Load, which the constructor calls, so Update and the draw methods need Load to have run. The
 * shadow matrix from CalculateShadows is used later in the same draw call.
 */
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LOGICA_NAMESPACE {
    public class cLogica {
        /// <summary>
        /// When false, DrawWithMotionBlur turns off the character's light and skips the shadow
        /// matrix, the character and its particles.
        /// </summary>
        private bool           drawPersonaje  = true;
        /// <summary>
        /// UpdateCamera sets this to 5 on every call, so this starting value is always replaced.
        /// </summary>
        private int            tipoCamera     = 5;
        /// <summary>
        /// Says which of the two van textures is showing; it flips each time the swap timer reaches
        /// zero.
        /// </summary>
        private bool           texturaFurgonetaPrimera = true;


        /// <summary>
        /// Holds the bar index computed by the most recent Update.
        /// </summary>
        private int                    ultimoIndiceBarra;


        private cBaseExtendida         dBaseExtendida;
        private cCamera                camera;
        /// <summary>
        /// A closed loop of points set in LoadCamera; cameras 0 to 4 add 0.01 times its current
        /// point as a small oscillation.
        /// </summary>
        private cSpline                splineOscilacionCamara;

        /// <summary>
        /// The y = 0 plane built in Load; shadow geometry is flattened onto it.
        /// </summary>
        private Plane                  shadowPlane;
        /// <summary>
        /// Rebuilt by CalculateShadows only while drawPersonaje is true; otherwise it keeps its
        /// last value.
        /// </summary>
        private Matrix                 shadow;

        /// <summary>
        /// Render targets paired with the full-screen quads below, which draw them back onto the
        /// screen.
        /// </summary>
        private RenderTarget2D         renderTargetShadows;
        private RenderTarget2D         renderTargetPrimerPlano;
        private RenderTarget2D         renderTargetSegundoYTercerPlano;
        private cFondoGauss            fondoParaDibujarShadows;
        private cFondo                 fondoParaDibujarPrimerPlano;
        private cFondo                 fondoParaDibujarSegundoYTercerPlano;
        
        /// <summary>
        /// Milliseconds since the noise overlay last flipped its mirroring.
        /// </summary>
        private float                  contRuido;
        private cFondo                 fondoRuido;

        /// <summary>
        /// Rearmed to 0.25 each time it reaches zero, which sets the pace of the van texture swap.
        /// </summary>
        private cTimer                 temporizadorCambioTexturaFurgoneta;

        private cFondo                 fondoSkyline;
        private cFondo                 fondoBarra;

        public void DrawBeforeMotionBlur() {

        }

        public void DrawWithMotionBlur() {
            if (!drawPersonaje) dBaseExtendida.Personaje.QuitarLuz();
            if (drawPersonaje) {
                // Must run before the shadow calls below, which use the matrix it builds.
                CalculateShadows();
            }

            // Draw normal scene without any blur to the render target
            dBaseExtendida.Game.GraphicsDevice.Clear(Color.Black);
            // The scene is drawn into this target, cleared to transparent so that only drawn
            // pixels cover what is composited later.
            dBaseExtendida.Game.GraphicsDevice.SetRenderTarget(renderTargetSegundoYTercerPlano);
            dBaseExtendida.Game.GraphicsDevice.Clear(Color.Transparent);


            // Layers go back to front: skyline, third plane, second plane.
            fondoSkyline.Draw();
            dBaseExtendida.Planeta.DrawTercerPlano();
            dBaseExtendida.Planeta.DrawSegundoPlano();

            dBaseExtendida.ManejadorIluminacion2D.DrawfondoColorDetrasDeTodo();
            // Draws the quad that CalculateShadows gave its render target; Load tints it black.
            fondoParaDibujarShadows.Draw();

            //Dibujar a personaje con luz 2D y sombras
            if (drawPersonaje) {
                dBaseExtendida.Personaje.DrawConAlpha();
                dBaseExtendida.Personaje.DrawSinAlpha();
            }

            // Planet, character and van-shadow mesh are projected through the shadow matrix onto
            // the y = 0 plane.
            dBaseExtendida.Planeta.GenerateShadows(shadow);
            dBaseExtendida.Personaje.GenerateShadow(shadow);
            dBaseExtendida.FurgonetaSombra.DrawShadowWithMatrix(shadow);
            dBaseExtendida.Planeta.DrawObstaculos();

            dBaseExtendida.FurgonetaNormal.Draw();

            if (drawPersonaje) {
                dBaseExtendida.Personaje.DrawParticles();
            }

            DrawLights();
            dBaseExtendida.Planeta.DrawPrimerPlano();

            // The target is unbound before it is handed on as a texture.
            dBaseExtendida.Game.GraphicsDevice.SetRenderTarget(null);

            // Passes the filled scene target to the quad that is drawn after the screen is
            // cleared.
            fondoParaDibujarSegundoYTercerPlano.ForceTextureForVideo(renderTargetSegundoYTercerPlano);
            // Clear main window
            dBaseExtendida.Game.GraphicsDevice.Clear(Color.Black);
            // This target is cleared to transparent and unbound straight away, so the foreground
            // quad shows an empty transparent layer.
            dBaseExtendida.Game.GraphicsDevice.SetRenderTarget(renderTargetPrimerPlano);
            dBaseExtendida.Game.GraphicsDevice.Clear(Color.Transparent);
            dBaseExtendida.Game.GraphicsDevice.SetRenderTarget(null);

            fondoParaDibujarPrimerPlano.ForceTextureForVideo(renderTargetPrimerPlano);

            dBaseExtendida.Game.GraphicsDevice.Clear(Color.Black);
            // Full white leaves the composited scene at its original colours.
            fondoParaDibujarSegundoYTercerPlano.DiffuseColor = Color.White.ToVector3();
            fondoParaDibujarSegundoYTercerPlano.Draw();

            // The foreground brightness never falls below 0.2: for example 0.1 becomes 0.2, giving
            // a diffuse of (0.2, 0.2, 0.2). Update sets the value to 1.0 every frame.
            float porc = dBaseExtendida.GlobalIlumination2D;
            if (porc < 0.2f) porc = 0.2f;
            fondoParaDibujarPrimerPlano.DiffuseColor = porc * Color.White.ToVector3();
            fondoParaDibujarPrimerPlano.Draw();

            // Draws only while GlobalIlumination2D is below 1.
            dBaseExtendida.ManejadorIluminacion2D.Draw();


            
            // These overlays are drawn last, in this order, over the composited scene.
            dBaseExtendida.FondoExplosion.Draw();
            dBaseExtendida.FondoExplosionMoneda.Draw();
            
            fondoBarra.Draw();
            dBaseExtendida.FondoPeriodico.Draw();

            // With 16 ms frames the sum first passes 200 at 208, after 13 frames. The reset to 0
            // drops the 8 ms excess.
            contRuido += dBaseExtendida.LastMilliseconds;
            if (contRuido > 200.0f) {
                contRuido = 0;
                fondoRuido.Mirror = !fondoRuido.Mirror;
            }
            // Fading is set to 0.05 again every frame before the noise layer is drawn.
            fondoRuido.Fading = 0.05f;
            fondoRuido.Draw();
        }


        private void CalculateShadows() {
            //Sombras furgoneta
            dBaseExtendida.Game.GraphicsDevice.Clear(Color.Black);
            // The shadow target is bound, cleared to transparent and unbound before the matrix is
            // built.
            dBaseExtendida.Game.GraphicsDevice.SetRenderTarget(renderTargetShadows);
            dBaseExtendida.Game.GraphicsDevice.Clear(Color.Transparent);

            // Matrix.CreateShadow flattens geometry onto shadowPlane along the given light
            // direction. For example, a direction of (1, -1, 0) becomes (-1, -1, 0).
            shadow = Matrix.CreateShadow(new Vector3(-dBaseExtendida.ShadowLightDirection.X, dBaseExtendida.ShadowLightDirection.Y, -dBaseExtendida.ShadowLightDirection.Z), shadowPlane);//hay que invertir el signo ya que el juego tiene coordenadas invertidas

            dBaseExtendida.Game.GraphicsDevice.SetRenderTarget(null);

            // The shadow quad drawn in DrawWithMotionBlur gets this target as its texture.
            fondoParaDibujarShadows.ForceTextureForVideo(renderTargetShadows);
        }

        public void DrawAfterMotionBlur() {
        }

        private void DrawLights() {
        }

        public void Update(bool jugando) {
            // In timed trial mode the counter adds each frame's milliseconds. After 40,000 it
            // stays at 40,000, and the banner's Y falls by the frame's milliseconds until it stops
            // at 128 - 512 = -384. From the Y of 640 set by Reset and Load, that takes 1,024
            // units, about 64 frames at 16 ms.
            if (dBaseExtendida.GuideIsTrialModeWithTimer) {
                dBaseExtendida.ContadorLimitacionTrialMode += dBaseExtendida.LastMilliseconds;


                if (dBaseExtendida.ContadorLimitacionTrialMode > 40 * 1000) {
                    dBaseExtendida.ContadorLimitacionTrialMode = 40 * 1000;
                    dBaseExtendida.FondoLimitacionTrialMode.Position2DY -=  dBaseExtendida.LastMilliseconds;
                    if (dBaseExtendida.FondoLimitacionTrialMode.Position2DY < 128 - 512) dBaseExtendida.FondoLimitacionTrialMode.Position2DY = 128 - 512;
                }
            }

            // The index is the truncated remainder mod 20. For example, 47.5 gives 7, and 40 gives
            // 0, which is clamped to 1. For non-negative sums the result stays in 1..19, and a
            // negative sum is clamped to 1.
            int indiceBarra = (int)((dBaseExtendida.DistanciaActualRecorrida + dBaseExtendida.ExtraMegas) % 20);
            if (indiceBarra < 1) indiceBarra = 1;
            if (indiceBarra > 20) indiceBarra = 20;

            int ultimoIndiceBarraAuxiliar = ultimoIndiceBarra;

            // Both branches store the current index.
            if (indiceBarra == 20) { 
                ultimoIndiceBarra = 20;

            } else {
                ultimoIndiceBarra = indiceBarra;
            }

            // Picks the bar texture for the index, such as "fondoBarra_7".
            fondoBarra.TextureName = "fondoBarra_" + indiceBarra.ToString();
            
            dBaseExtendida.FondoExplosion.UpdateUntilEnd(20f);
            dBaseExtendida.FondoExplosionMoneda.UpdateUntilEnd(20f);

            dBaseExtendida.Planeta.Update(jugando);
            dBaseExtendida.Personaje.UpdateMovimiento(jugando);

            // The timer is checked before it is updated. On expiry it is rearmed and the van
            // alternates between "furgoneta_1" and "furgoneta_2".
            if (temporizadorCambioTexturaFurgoneta.GetZero()) {
                temporizadorCambioTexturaFurgoneta.ActualTime = 0.25f;

                texturaFurgonetaPrimera = !texturaFurgonetaPrimera;

                if (texturaFurgonetaPrimera) {
                    dBaseExtendida.FurgonetaNormal.TextureNameWithManualSufix("furgoneta_1");
                } else {
                    dBaseExtendida.FurgonetaNormal.TextureNameWithManualSufix("furgoneta_2");
                }


            }
            temporizadorCambioTexturaFurgoneta.Update();

            UpdateCamera();

            // The light position is read and written back unchanged.
            Vector3 nuevaPosicionLuzNormalMapping = dBaseExtendida.NormalMappingLightPosition;

            dBaseExtendida.NormalMappingLightPosition = nuevaPosicionLuzNormalMapping;
            // Forcing 1.0 every frame turns off the 2D-light paths that need a value below 1 and
            // keeps the foreground quad at full brightness.
            dBaseExtendida.GlobalIlumination2D = 1.0f;

            dBaseExtendida.UpdateManejadorIluminacion2D();

        }

        /// <summary>
        /// Both properties read straight through to the character.
        /// </summary>
        public float Fuel { get { return dBaseExtendida.Personaje.CantidadFuel;  } }
        public bool PartidaTerminada { get { return dBaseExtendida.Personaje.Muerto; } }

        private void UpdateCamera() {
            // Advances the oscillation spline by 0.5 on every call, whichever camera case runs.
            splineOscilacionCamara.Update(0.5f);
            // Always 5, so only case 5 runs.
            tipoCamera = 5;

            switch (tipoCamera) {
                case 0:
                    Vector3 pos0 = dBaseExtendida.Personaje.WorldPosition;
                    // Cases 0 to 4 follow the character's world position. Their X offset widens
                    // with FOV: at FOV 45 it is -0.15, and at FOV 90 it is -0.15 + 0.09 = -0.06.
                    camera.Position = pos0 + new Vector3(-0.15f                                          + 0.09f * ((camera.FOV - 45f) / 45f), 0.45f, 0f) + 0.01f * splineOscilacionCamara.GetActualPoint();
                    camera.LookAt = pos0 + new Vector3(0.13f, -0f, 0f);
                    break;
                case 1:
                    Vector3 pos1 = dBaseExtendida.Personaje.WorldPosition;
                    camera.Position = pos1 + new Vector3(-0.15f                                          + 0.09f * ((camera.FOV - 45f) / 45f), 0.9f, 0f) + 0.01f * splineOscilacionCamara.GetActualPoint();
                    camera.LookAt = pos1 + new Vector3(0.13f, -0f, 0f);
                    break;
                case 2:
                    Vector3 pos2 = dBaseExtendida.Personaje.WorldPosition;
                    camera.Position = pos2 + new Vector3(-0.12f                                          + 0.09f * ((camera.FOV - 45f) / 45f), 0.09f, 0f) + 0.01f * splineOscilacionCamara.GetActualPoint();
                    camera.LookAt = pos2 + new Vector3(0.13f, -0f, 0f);
                    break;
                case 3:
                    Vector3 pos3 = dBaseExtendida.Personaje.WorldPosition;
                    camera.Position = pos3 + new Vector3(-0.15f                                          + 0.09f * ((camera.FOV - 45f) / 45f), 0.12f, 0f) + 0.01f * splineOscilacionCamara.GetActualPoint();
                    camera.LookAt = pos3 + new Vector3(0.13f, -0f, 0f);
                    break;
                case 4:
                    Vector3 pos4 = dBaseExtendida.Personaje.WorldPosition;
                    camera.Position = pos4 + new Vector3(-0.11f                                         + 0.09f * ((camera.FOV - 45f) / 45f), 0.06f, 0f) + 0.01f * splineOscilacionCamara.GetActualPoint();
                    camera.LookAt = pos4 + new Vector3(0.13f, -0f, 0f);
                    break;
                case 5:
                    // Case 5 ignores the character. It places the camera at (0, 0.11, 0.3),
                    // looking at (0, 0.07, 0), with FOV 45.
                    Vector3 tr5 = new Vector3(-0.15f, 0.03f, 0);
                    camera.FOV = 45f;
                    camera.Position = tr5 + new Vector3(0.15f, 0.08f, +0.3f);
                    camera.LookAt = tr5 + new Vector3(0.15f, 0.04f, 0f);
                    break;
                case 6:
                    // Same as case 5 but at z 0.9, so the view is further back.
                    Vector3 tr6 = new Vector3(-0.15f, 0.03f, 0);
                    camera.FOV = 45f;
                    camera.Position = tr6 + new Vector3(0.15f, 0.08f, +0.9f);
                    camera.LookAt = tr6 + new Vector3(0.15f, 0.04f, 0f);
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Puts the trial counter and banner back to their Load values, resets planet and
        /// character, and zeroes distance and ExtraMegas so the bar index returns to 1.
        /// </summary>
        public void Reset() {
            dBaseExtendida.ContadorLimitacionTrialMode = 0;
            dBaseExtendida.FondoLimitacionTrialMode.Position2D = 2 * new Vector2(256, 320);

            dBaseExtendida.Planeta.Reset();
            dBaseExtendida.Personaje.Reset();
            dBaseExtendida.DistanciaActualRecorrida = 0;
            dBaseExtendida.ExtraMegas = 0;
            dBaseExtendida.FondoPeriodico.Fading = 0f;
        }



        /// <summary>
        /// Load runs here, so all shared objects exist before the first Update or draw.
        /// </summary>
        public cLogica(cBaseExtendida dBaseExtendida) {
            this.dBaseExtendida = dBaseExtendida;

            Load();
        }

        public void Load() {
            // The trial banner starts at (512, 640), the same position Reset restores.
            dBaseExtendida.FondoLimitacionTrialMode = new cFondo(dBaseExtendida, "fondoLimitacionTrialMode", new Vector2(2*256.0f, 2 * 320.0f), 2 * new Vector2(512f, 384f), cPrefijo.cTipoPrefijo.NINGUNO);

            temporizadorCambioTexturaFurgoneta = new cTimer(dBaseExtendida);

            LoadCamera();
            // Character and planet are stored on the shared base, which is how Update and the draw
            // code reach them.
            dBaseExtendida.Personaje = new cPersonajePrincipal(dBaseExtendida, "coche_1");
            dBaseExtendida.Planeta = new cPlaneta(dBaseExtendida, new Vector3(0,0,0));
            // The drawn van and its shadow mesh get the same position and 0.0005 scale, so the
            // projected shadow lines up with the visible van.
            dBaseExtendida.FurgonetaNormal = new cObjeto3D(dBaseExtendida, "Mallas/furgoneta", cObjeto3D.cTipoRender.TRIANGLES, cObjeto3D.cTipoPhy.TriangleMesh);
            dBaseExtendida.FurgonetaNormal.AutoLocalWorld = false;
            dBaseExtendida.FurgonetaNormal.LightEnabled = false;
            dBaseExtendida.FurgonetaNormal.Position = Vector3.UnitY;
            dBaseExtendida.FurgonetaNormal.Scale = 0.0005f * Vector3.One;
            dBaseExtendida.FurgonetaSombra = new cObjeto3D(dBaseExtendida, "Mallas/furgonetaSombra", cObjeto3D.cTipoRender.TRIANGLES, cObjeto3D.cTipoPhy.TriangleMesh);
            dBaseExtendida.FurgonetaSombra.AutoLocalWorld = false;
            dBaseExtendida.FurgonetaSombra.LightEnabled = false;
            dBaseExtendida.FurgonetaSombra.Position = Vector3.UnitY;
            dBaseExtendida.FurgonetaSombra.Scale = 0.0005f * Vector3.One;


            fondoSkyline = new cFondo(dBaseExtendida, "fondoSkyline", new Vector2(512, -184.0f), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);

            // Normal Vector3.Up at distance 0 gives the plane y = 0.
            shadowPlane = new Plane(Vector3.Up, 0);

            // The shadow target is 1024×1024. The two scene targets match the back-buffer size
            // times 1.0.
            int resolution = 512 * 2;
            float multiplicadorDeResolucion = 1.0f;
            renderTargetShadows = new RenderTarget2D(dBaseExtendida.Game.GraphicsDevice, resolution, resolution, false, SurfaceFormat.Color, dBaseExtendida.Game.GraphicsDevice.PresentationParameters.DepthStencilFormat);
            renderTargetPrimerPlano = new RenderTarget2D(dBaseExtendida.Game.GraphicsDevice, (int)(multiplicadorDeResolucion * dBaseExtendida.Game.GraphicsDevice.PresentationParameters.BackBufferWidth), (int)(multiplicadorDeResolucion * dBaseExtendida.Game.GraphicsDevice.PresentationParameters.BackBufferHeight), false, SurfaceFormat.Color, dBaseExtendida.Game.GraphicsDevice.PresentationParameters.DepthStencilFormat);
            renderTargetSegundoYTercerPlano = new RenderTarget2D(dBaseExtendida.Game.GraphicsDevice, (int)(multiplicadorDeResolucion* dBaseExtendida.Game.GraphicsDevice.PresentationParameters.BackBufferWidth), (int)(multiplicadorDeResolucion* dBaseExtendida.Game.GraphicsDevice.PresentationParameters.BackBufferHeight), false, SurfaceFormat.Color, dBaseExtendida.Game.GraphicsDevice.PresentationParameters.DepthStencilFormat);

            // Black diffuse makes everything drawn through this quad appear as black shadow.
            fondoParaDibujarShadows = new cFondoGauss(dBaseExtendida, "invisible", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO, 4, 0.5f);
            fondoParaDibujarShadows.fixedResolution = false;
            fondoParaDibujarShadows.DiffuseColor = Color.Black.ToVector3();
            fondoParaDibujarPrimerPlano = new cFondo(dBaseExtendida, "invisible", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);
            fondoParaDibujarSegundoYTercerPlano = new cFondo(dBaseExtendida, "invisible", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);

            fondoRuido = new cFondo(dBaseExtendida, "ruido", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);
            fondoRuido.fixedResolution = true;

            // The two explosions differ only in size and the last flag. Both keep the 4:3 shape of
            // the 1024×768 screen.
            dBaseExtendida.FondoExplosion = new cPlano3DAnimado(dBaseExtendida, "explosion", cFondo.POSICIONATOMARPORCULO2D, 0.3f * new Vector2(1, 0.75f), 17, true);
            dBaseExtendida.FondoExplosionMoneda = new cPlano3DAnimado(dBaseExtendida, "explosion", cFondo.POSICIONATOMARPORCULO2D, 0.1f * new Vector2(1, 0.75f), 17, false);
            dBaseExtendida.FondoPeriodico = new cFondo(dBaseExtendida, "fondoPeriodico", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);
            dBaseExtendida.FondoPeriodico.fixedResolution = true;
            dBaseExtendida.FondoPeriodico.Fading = 0f;

            // The bar starts on texture 1, matching the smallest index Update can choose.
            fondoBarra = new cFondo(dBaseExtendida, "fondoBarra_1", new Vector2(512, -240), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.NINGUNO);
            fondoBarra.fixedResolution = true;
        }

        private void LoadCamera() {
            // The starting view looks straight down -Z at (512, -384), the centre of the 1024×768
            // screen space used by the quads. UpdateCamera replaces it each frame.
            camera = new cCamera(dBaseExtendida, "camaraBasica");
            camera.NearPlaneDistance = 0.01f;
            camera.FarPlaneDistance = 100.0f;

            camera.Position = new Vector3(512.0f, -384.0f, 925f);
            camera.LookAt = new Vector3(512.0f, -384.0f, 0f);

            dBaseExtendida.AddNewCamera(camera);


            // The eight points start and end at the origin, so the oscillation loops without a
            // jump.
            splineOscilacionCamara = new cSpline(dBaseExtendida);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, 0), false);
            splineOscilacionCamara.AddPoint(new Vector3(1, 0, 0), false);
            splineOscilacionCamara.AddPoint(new Vector3(1, 0.5f, 0), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0.5f, 1), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, 1), false);
            splineOscilacionCamara.AddPoint(new Vector3(-1, 0, -1), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, -1), false);
            splineOscilacionCamara.AddPoint(new Vector3(0, 0, 0), true);
        }
        
        private void LoadLights() {
        }
    }
}
