/*
 * Extends the shared game base with this game's configuration and run state. The constructor fixes
 * file names, a 60-updates-per-second step, menu limits, a day-cycle spline and the sound effects.
 * Afterwards LoadTexturasNivel loads level textures on demand for the current world, and
 * UpdateExtended advances the day spline and the camera transition timer on each call. Lighting
 * calls are forwarded to an optional 2D lighting manager. Public fields such as the pause flag,
 * distances, character, planet and backgrounds hold state that other code assigns and reads;
 * VelocidadDesplazamiento and the explosion helpers need Personaje and FondoExplosion to be set
 * first.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LOGICA_NAMESPACE;

namespace SistemaFenlerexNamespace
{ 
    public class cBaseExtendida:cBase
    {
        public const int NUM_MUNDOS_REALES = 1;
        public const int NUM_MUNDOS = 5;
        public const int DISTANCIA_PARA_PROBABILIDADES_FIN=13000;
        public const int ALTURA_MAXIMA_TOTAL = 130;
        public cTimer temporizadorTransicionSuaveDeCamaraActivada;

        public const int NUM_TIPOS_SEGMENTO = 4;

        public bool EstamosSobreHielo=false;

        
        public const int NUM_MODELOS_OBSTACULOS = 9;
        public const int NUM_LUCES_POR_SEGMENTO=4;

        public const int NUM_SEGMENTOS_POR_PLANETA = 4;

        public const int NUM_OBSTACULOS_REALES=6;

        public const float GRAVEDAD_MAXIMA_PERSONAJE=0.5f;

        public List<cMundoGenericoExtendido> ListaMundosTotal=new List<cMundoGenericoExtendido>();

        public TimeSpan loadTime;

        private bool texturasGenericasDeNivelCargadas = false;
        /// <summary>
        /// One flag per world, set once that world's level textures are loaded. The constructor
        /// adds four flags, so indiceMundoActual must stay in 0..3 when LoadTexturasNivel runs.
        /// </summary>
        private List<bool> texturasLevelCargado = new List<bool>();

        public bool inputBloqueadoPorNoJugando = true;
        public bool editorMode = true;

        public Vector3 OffsetEspecialCamara = Vector3.Zero;

        /// <summary>
        /// The stored scroll speed. The VelocidadDesplazamiento property can report 0 without
        /// changing this value.
        /// </summary>
        private float velocidadDesplazamiento = 0.00013f;

        public Vector3 ShadowLightDirection = new Vector3(0f, 1f, 0f);
        public Vector3 ShadowDefaultAmbientColor = new Vector3(0.4f, 0.4f, 0.4f);
        public Vector3 ShadowDefaultLightColor = new Vector3(0.55f, 0.55f, 0.55f);

        cManejadorIluminacion2D manejadorIluminacion2D;

        public cBaseExtendida(Game game, cSubGamePlantilla subGame,GraphicsDeviceManager GraphicsDeviceManager)
            :base(game,subGame,"AvatarJetpackRide/",false,GraphicsDeviceManager)
        {
            VersionOnlineHighscores = 9;
            PosicionTextoLoadingEnJuegoCargaPrincipal = new Vector2(999450f, -700f);

            SonidoPermitido = true;

            TextoDebugExterno.Fading = 1f;

            // A single suffix is shared by the container, save, achievement, score and settings
            // file names, so changing it renames all of them together.
            string versionFicheros = "0999";
            FilesContainer = "MegaUPContainer_" + versionFicheros;
            SaveGameFileNameBase = "MegaUP_" + versionFicheros;
            LogrosFileNameBase = "MegaUP_Logros_" + versionFicheros;
            ScoresFileNameBase = "MegaUP_Score_" + versionFicheros;
            LastSavedSettingsFileName = "MegaUP_SettingsFile_" + versionFicheros + ".savegame";

            float velocidadNormalJuego = 60f;

            // Worked through: rateCambio = 30 / 60 = 0.5, and 0.5 × 333333 = 166666.5, which
            // truncates to 166666 ticks. That is about 16.67 ms, or roughly 60 fixed updates per
            // second.
            float rateCambio = 30f / velocidadNormalJuego;

            game.IsFixedTimeStep = true;
            game.TargetElapsedTime = TimeSpan.FromTicks((long)(rateCambio * 333333f));
        

            temporizadorTransicionSuaveDeCamaraActivada = new cTimer(this);
            loadTime=DateTime.Now.TimeOfDay;

            // The loop runs to 4 rather than NUM_MUNDOS (5), so the flag list covers worlds 0 to 3
            // only.
            for (int mundo = 0; mundo < 4; mundo++)
                texturasLevelCargado.Add(false);

            _3DModeON = true;

            LIMITE_IZQUIERDA_MENU=0;
            LIMITE_DERECHA_MENU = 2048;

           

            // The day spline's control points go 0, 1, 1, 0, 0 on every axis. HoraDelDia reads the
            // X of the current point, and UpdateExtended moves it by 0.05 per call.
            splineHoraDelDia = new cSpline(this);
            splineHoraDelDia.AddPoint(Vector3.Zero, false);
            splineHoraDelDia.AddPoint(Vector3.One, false);
            splineHoraDelDia.AddPoint(Vector3.One, false);
            splineHoraDelDia.AddPoint(Vector3.Zero,false);
            splineHoraDelDia.AddPoint(Vector3.Zero, true);

            SonidoExplosion = new cSound(this, "sonidoExplosion",false);
            SonidoSalto = new cSound(this, "SonidoSalto", false);
            SonidoPolicia = new cSound(this, "SonidoPolicia", false);
            SonidoExtra = new cSound(this, "SonidoExtra",true);
            SonidoMoneda = new cSound(this, "SonidoMoneda",false);
                       
            
        }

        /// <summary>
        /// Moves the shared explosion backdrop to p and restarts it. The sound plays only when
        /// jugando is true, so the visual can be reused outside play without audio.
        /// </summary>
        public void NuevaExplosion(Vector3 p,bool jugando)
        {
            FondoExplosion.Position = p;
            FondoExplosion.Reset();

            if (jugando)
                SonidoExplosion.Play();

        }

        /// <summary>
        /// Plays the coin sound only while jugando is true; nothing visual is started here.
        /// </summary>
        public void NuevaExplosionMoneda(Vector3 p,bool jugando)
        {
            if (jugando)
                SonidoMoneda.Play();
        }

        /// <summary>
        /// Reports 0 while paused or while the character is stopped, and otherwise the stored
        /// speed. The setter always stores its value, so a speed set during a pause takes effect
        /// once play resumes. Personaje must be assigned before this is read outside a pause.
        /// </summary>
        public float VelocidadDesplazamiento
        {
            get
            {
                if (EnPausa) return 0f;
                if (Personaje.Parado)
                    return 0f;
                return velocidadDesplazamiento;
            }
            set
            {
                velocidadDesplazamiento = value;
            }
        }

        /// <summary>
        /// May be null. ActivarLuz, ResetManejadorIluminacion2D and UpdateManejadorIluminacion2D do
        /// nothing until a manager is assigned.
        /// </summary>
        public cManejadorIluminacion2D ManejadorIluminacion2D
        { get { return manejadorIluminacion2D; } set { manejadorIluminacion2D = value; } }

        public void ActivarLuz(cObjeto3D plano3DAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, Color color, string tipo, float intensityA, float intensityB, float timeVariation, float speed,bool detras)
        {
            if (manejadorIluminacion2D != null)
                manejadorIluminacion2D.ActivarLuz(plano3DAsociado, sca1, sca2, offset,color, tipo, intensityA, intensityB, timeVariation, speed,detras);
        }

        public void ResetManejadorIluminacion2D()
        {
            if (manejadorIluminacion2D!= null)
                manejadorIluminacion2D.Reset();
        }

         public void UpdateManejadorIluminacion2D()
        {
            if (manejadorIluminacion2D != null)
                manejadorIluminacion2D.Update();
        }

         /// <summary>
         /// World textures are loaded only the first time each world index is seen, and the flag is
         /// set before loading. The generic ice platform textures load once, for whichever world
         /// comes first. Folder numbers are 1-based: index 0 reads from folder 1, with names such
         /// as n1_scroll_4.
         /// </summary>
         public void LoadTexturasNivel()
         {
             if (texturasLevelCargado[indiceMundoActual]== false)
             {
                 texturasLevelCargado[indiceMundoActual] = true;

                 int m=indiceMundoActual+1;
                 LoadTexturaDeNivel(m, "scroll_4");
                 LoadTexturaDeNivel(m, "scroll_1");
                 LoadTexturaDeNivel(m, "scroll_2");
                 LoadTexturaDeNivel(m, "scroll_3");

                 LoadTexturaDeNivel(m, "plataforma_250_125");
                 LoadTexturaDeNivel(m, "plataforma_500_125");
                 LoadTexturaDeNivel(m, "plataforma_500_250");
                 LoadTexturaDeNivel(m, "plataforma_500_500");
                 LoadTexturaDeNivel(m, "plataforma_500_1000");

                 LoadTexturaDeNivel(m, "suelo_1");
                 LoadTexturaDeNivel(m, "suelo_2");
                 LoadTexturaDeNivel(m, "pared");
                 LoadTexturaDeNivel(m, "techo");
             }

             if (!texturasGenericasDeNivelCargadas)
             {

                 texturasGenericasDeNivelCargadas = true;


                 LoadTexturaGenericaDeNivel("plataformaHielo_250_125");
                 LoadTexturaGenericaDeNivel("plataformaHielo_500_125");
                 LoadTexturaGenericaDeNivel("plataformaHielo_500_250");
                 LoadTexturaGenericaDeNivel("plataformaHielo_500_500");
                 LoadTexturaGenericaDeNivel("plataformaHielo_500_1000");
             }
         }

         private void LoadTexturaGenericaDeNivel(string name)
         {
             string rutaConcreta = GamePrefix+"Texturas/Niveles/"+"Generic" + "/";
             LoadTextureInDictionaryDirectConRutaConcreta(rutaConcreta, name);
         }

         /// <summary>
         /// Example: i = 2 with "pared" loads n2_pared from GamePrefix + "Texturas/Niveles/2/".
         /// </summary>
         private void LoadTexturaDeNivel(int i, string name)
         {
             string nameConcreto = "n"+i.ToString()+"_"+ name;
             string rutaConcreta = GamePrefix + "Texturas/Niveles/" + i.ToString() + "/";

             LoadTextureInDictionaryDirectConRutaConcreta(rutaConcreta, nameConcreto);
         }

        private cSpline splineHoraDelDia;

         public float HoraDelDia
         {
             get { return splineHoraDelDia.GetActualPoint().X; }
         }

         /// <summary>
         /// The day spline advances by a fixed 0.05 per call, regardless of elapsed time. With the
         /// fixed time step set in the constructor, that is about 60 advances per second.
         /// </summary>
         public override void UpdateExtended()
         {
            splineHoraDelDia.Update(0.05f);
            temporizadorTransicionSuaveDeCamaraActivada.Update();

        }

        public bool EnPausa=false;
        public float DistanciaMaximaRecorrida = 0f;
        public float DistanciaActualRecorrida = 0f;

        public int ExtraMegas = 0;
        public cPlaneta Planeta;

        public cObjeto3D FurgonetaNormal;
        public cObjeto3D FurgonetaSombra;

        public cPersonajePrincipal Personaje;

        public cPlano3DAnimado FondoExplosion;
        public cPlano3DAnimado FondoExplosionMoneda;

        public cFondo FondoPeriodico;

      
        public int NumKilometrosRecorridosDesdeElPrincipio;


        /// <summary>
        /// Fills the texture dictionary with menu, HUD, explosion and light textures; names with a
        /// cPrefijo suffix pick the language or mode variant. It then reads named regions from four
        /// sprite sheets. Each sheet's texture is disposed right after its block, so any new region
        /// must be loaded inside its block, before that Dispose call. The method always returns
        /// true.
        /// </summary>
        public override bool PreloadAllTexturesInDictionaryManual()
        {
            LoadTextureInDictionaryDirect("fondoOpciones"+cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoOpcionesSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoCreditos" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoCreditosSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoScore" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoScoreSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoBaseScore");
            LoadTextureInDictionaryDirect("fondoLogros" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoLogrosSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoBaseDescripcionLogro");
            LoadTextureInDictionaryDirect("fondoBaseDescripcionLogroDesb");
            LoadTextureInDictionaryDirect("fondoBaseLogroPorPantalla");
            LoadTextureInDictionaryDirect("fondoIniciando" + cPrefijo.GetSufixSoloIdiomaAuto());

            // NUM_MUNDOS_REALES is 1, so only fondoMenuBase_1 is loaded.
            for (int k = 1; k <= NUM_MUNDOS_REALES; k++)
                LoadTextureInDictionaryDirect("fondoMenuBase_" + k.ToString());
            LoadTextureInDictionaryDirect("fondoMenuSuperior");
            LoadTextureInDictionaryDirect("fondoMenuNubes");

            LoadTextureInDictionaryDirect("fondoResumenNube1" + cPrefijo.GetSufixSoloIdiomaAuto());
            LoadTextureInDictionaryDirect("fondoResumenNube2");
            LoadTextureInDictionaryDirect("fondoPausa"+cPrefijo.GetSufixAuto());

            LoadTextureInDictionaryDirect("ruido");

            LoadTextureInDictionaryDirect("furgoneta_1");
            LoadTextureInDictionaryDirect("furgoneta_2");
            LoadTextureInDictionaryDirect("fondoSkyline");


            LoadTextureInDictionaryDirect("fondoPeriodico");
            LoadTextureInDictionaryDirect("fondoLimitacionTrialMode");


            // The names are 1-based: explosion_1 to explosion_17 and fondoBarra_1 to
            // fondoBarra_20.
            for (int k = 1; k <= 17; k++)
                LoadTextureInDictionaryDirect("explosion_" + k.ToString());
            for (int k = 1; k <= 20; k++)
                LoadTextureInDictionaryDirect("fondoBarra_" + k.ToString());

            {
                var spriteSheet1 = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("AvatarJetpackRide/Spritesheet/otros");

               
                for (int k = 1; k <= 9; k++)
                    LoadTextureInDictionaryFromSpritesheet(spriteSheet1, "numKilometrosMaximosRecorridosMenu_" + k.ToString());

         
                LoadTextureInDictionaryFromSpritesheet(spriteSheet1, "invisible");
                LoadTextureInDictionaryFromSpritesheet(spriteSheet1, "negro");
                LoadTextureInDictionaryFromSpritesheet(spriteSheet1, "blanco");

                // These luz_1 to luz_9 regions are the textures that cLight2D.Activar selects with
                // "luz_" + tipo.
                for (int k = 1; k <= 9; k++)
                    LoadTextureInDictionaryFromSpritesheet(spriteSheet1, "luz_" + k.ToString());

                spriteSheet1.Texture.Dispose();
            }

            {
                var spriteSheet2 = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("AvatarJetpackRide/Spritesheet/miniMapas");


                for (int k = 1; k <= 9; k++)
                    LoadTextureInDictionaryFromSpritesheet(spriteSheet2, "fondoMiniMapa_1_" + k.ToString());

                LoadTextureInDictionaryFromSpritesheet(spriteSheet2, "fondoMiniMapa_7_1"+cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet2, "fondoMiniMapa_8_1" + cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet2, "fondoMiniMapa_9_1" + cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet2, "fondoMiniMapa_10_1" + cPrefijo.GetSufixAuto());

                spriteSheet2.Texture.Dispose();
            }


            {
                // The button sheet name itself carries the suffix, so each language or mode
                // variant has its own sheet.
                var spriteSheet3 = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("AvatarJetpackRide/Spritesheet/Botones" + cPrefijo.GetSufixAuto());

                LoadTextureInDictionaryFromSpritesheet(spriteSheet3, "botonPausa");
                LoadTextureInDictionaryFromSpritesheet(spriteSheet3, "botonContinuar" + cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet3, "botonBack"+cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet3, "botonForzarVictoria" + cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet3, "botonPlayInvisible" + cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet3, "botonRestart" + cPrefijo.GetSufixAuto());
                LoadTextureInDictionaryFromSpritesheet(spriteSheet3, "botonSiguienteNivel" + cPrefijo.GetSufixAuto());

                spriteSheet3.Texture.Dispose();
            }

            {
                var spriteSheet4 = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("AvatarJetpackRide/Spritesheet/Mensajes");
                LoadTextureInDictionaryFromSpritesheet(spriteSheet4, "fondoEnGo");
                spriteSheet4.Texture.Dispose();
            }

            return true;
        }

        public cSound SonidoExplosion;
        public cSound SonidoSalto;
        public cSound SonidoPolicia;
        public cSound SonidoExtra;
        public cSound SonidoMoneda;
        public float ContadorLimitacionTrialMode = 0f;

        public cFondo FondoLimitacionTrialMode;

    }
    
}
