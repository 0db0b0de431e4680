using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Estado común del sistema para un juego: tiempo del frame, entrada, diccionario de texturas,
    /// cámaras, iluminación, desplazamiento del menú de mundos, ficheros de guardado y acceso al
    /// subjuego. cBaseExtendida añade lo propio de cada juego.
    /// </summary>
    public class cBase
    {
        #region CONSTANTES
        /// <summary>
        /// Pantalla virtual de 1024 x 768 sobre la que se colocan todos los objetos 2D.
        /// </summary>
        public const float ANCHO_BASE = 1024f;
        public const float ALTO_BASE = 768f;
        private const float DISTANCIA_ENTRE_MUNDOS_MENU = 512f;
        #endregion

        #region VARIABLES
        private Game game;
        private cSubGamePlantilla subGame;
        private string gamePrefix;

        private Dictionary<string, Texture2D> diccionarioTexturas = new Dictionary<string, Texture2D>();
        private List<cCamera> listaCamaras = new List<cCamera>();
        internal List<cMundoGenerico> listaMundos = new List<cMundoGenerico>();
        internal List<cSound> listaSonidos = new List<cSound>();

        private GameTime gameTime = new GameTime();
        private float lastMilliseconds = 0;
        private Random random = new Random();

        private cInput input;
        private cCommon common;
        private cUtils utils;
        private SpriteBatch spriteBatch;
        private SpriteFont fuente;
        private cTexto2D textoDebugExterno;

        private cTimer temporizadorConsultaTrial;
        private bool trialMode;

        private float objetivoMenu = 0;
        private float desplazamientoActualMenu = 0;
        private int indiceMundo = 0;

        public static float RelacionResBase = 1f;
        #endregion

        #region CONFIGURACION DEL JUEGO
        protected internal int VersionOnlineHighscores = 0;
        protected internal Vector2 PosicionTextoLoadingEnJuegoCargaPrincipal = Vector2.Zero;
        protected internal string FilesContainer = "Container";
        protected internal string SaveGameFileNameBase = "SaveGame";
        protected internal string LogrosFileNameBase = "Logros";
        protected internal string ScoresFileNameBase = "Scores";
        protected internal string LastSavedSettingsFileName = "Settings.savegame";
        protected float LIMITE_IZQUIERDA_MENU = 0;
        protected float LIMITE_DERECHA_MENU = 0;

        public bool SonidoPermitido = true;
        public bool MusicaActivada = true;
        public bool EfectosActivados = true;

        /// <summary>
        /// Con el modo 3D apagado el subjuego no llama a sus pasadas de dibujo 3D.
        /// </summary>
        public bool _3DModeON = false;
        #endregion

        #region CONSTRUCTOR
        public cBase(Game game, cSubGamePlantilla subGame, string gamePrefix, bool gameServicesOn, GraphicsDeviceManager graphicsDeviceManager)
        {
            this.game = game;
            this.subGame = subGame;
            this.gamePrefix = gamePrefix;
            subGame.GameServicesOn = gameServicesOn;

            game.IsMouseVisible = true;
            RelacionResBase = RelacionPantalla.X;
            spriteBatch = new SpriteBatch(game.GraphicsDevice);
            fuente = game.Content.Load<SpriteFont>("Fuentes/Fuente");
            input = new cInput(this);
            utils = new cUtils(this);
            textoDebugExterno = new cTexto2D(this);
            textoDebugExterno.Position2D = new Vector2(10, -10);
            textoDebugExterno.Size = 20;
            textoDebugExterno.relativeTo = cRelative.izquierda;
            temporizadorConsultaTrial = new cTimer(this);
        }
        #endregion

        #region PROPIEDADES
        public Game Game { get { return game; } }
        public cSubGamePlantilla SubGame { get { return subGame; } }
        public string GamePrefix { get { return gamePrefix; } }
        public GameTime GameTime { get { return gameTime; } }
        public float LastMilliseconds { get { return lastMilliseconds; } }
        public Random Random { get { return random; } }
        public cInput Input { get { return input; } }
        public cCommon Common { get { return common; } }
        public cUtils Utils { get { return utils; } }
        public SpriteBatch SpriteBatch { get { return spriteBatch; } }
        public SpriteFont Fuente { get { return fuente; } }
        public cTexto2D TextoDebugExterno { get { return textoDebugExterno; } }

        /// <summary>
        /// Píxeles del back buffer por unidad de la pantalla virtual, en X y en Y.
        /// </summary>
        public Vector2 RelacionPantalla
        {
            get
            {
                PresentationParameters pantalla = game.GraphicsDevice.PresentationParameters;
                return new Vector2(pantalla.BackBufferWidth / ANCHO_BASE, pantalla.BackBufferHeight / ALTO_BASE);
            }
        }

        public bool GameServicesOn
        {
            get { return subGame.GameServicesOn; }
            set { subGame.GameServicesOn = value; }
        }

        /// <summary>
        /// Respuesta de la guía sobre el modo de prueba, consultada como mucho una vez por segundo.
        /// </summary>
        public bool GuideIsTrialModeWithTimer
        {
            get
            {
                if (temporizadorConsultaTrial.GetZero())
                {
                    temporizadorConsultaTrial.ActualTime = 1;
                    trialMode = Guide.IsTrialMode;
                }
                return trialMode;
            }
        }

        public bool GuideVisible { get { return Guide.IsVisible; } }
        #endregion

        #region BUCLE
        /// <summary>
        /// Toma el tiempo del frame y lee la entrada; lo llama el subjuego al empezar cada frame.
        /// </summary>
        public void ActualizarFrame(GameTime gameTime)
        {
            this.gameTime = gameTime;
            lastMilliseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            input.Update();
            temporizadorConsultaTrial.Update();
        }

        public virtual void UpdateExtended()
        {
        }
        #endregion

        #region TEXTURAS
        public virtual bool PreloadAllTexturesInDictionaryManual()
        {
            return true;
        }

        protected void LoadTextureInDictionaryDirect(string name)
        {
            LoadTextureInDictionaryDirectConRutaConcreta(gamePrefix + "Texturas/", name);
        }

        protected void LoadTextureInDictionaryDirectConRutaConcreta(string ruta, string name)
        {
            diccionarioTexturas[name] = game.Content.Load<Texture2D>(ruta + name);
        }

        /// <summary>
        /// Copia la región a una textura propia, porque la hoja se libera después de cargarla.
        /// </summary>
        protected void LoadTextureInDictionaryFromSpritesheet(SpriteSheetRuntime.SpriteSheet spriteSheet, string name)
        {
            Rectangle region = spriteSheet.SourceRectangle(name);
            Color[] pixeles = new Color[region.Width * region.Height];
            spriteSheet.Texture.GetData(0, region, pixeles, 0, pixeles.Length);
            Texture2D textura = new Texture2D(game.GraphicsDevice, region.Width, region.Height);
            textura.SetData(pixeles);
            diccionarioTexturas[name] = textura;
        }

        public void LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente(string name, Texture2D texture)
        {
            diccionarioTexturas[name] = texture;
        }

        public Texture2D GetTexture(string name)
        {
            Texture2D textura;
            if (!diccionarioTexturas.TryGetValue(name, out textura))
                throw new KeyNotFoundException("Textura no cargada en el diccionario: " + name);
            return textura;
        }
        #endregion

        #region COMMON
        /// <summary>
        /// Carga las texturas del sistema y crea los elementos comunes (press start, compra, avisos).
        /// </summary>
        public void LoadCommon()
        {
            foreach (string nombre in cCommon.TEXTURAS)
                LoadTextureInDictionaryDirect(nombre);
            common = new cCommon(this);
        }
        #endregion

        #region CAMARAS
        public void AddNewCamera(cCamera camera)
        {
            listaCamaras.Add(camera);
        }

        public cCamera GetActiveCameraByIndex(int index)
        {
            return listaCamaras[index];
        }
        #endregion

        #region ILUMINACION, NIEBLA Y FISICA
        // El normal mapping, la niebla y la física 2D son de un renderizador y un motor físico que
        // aquí no existen: se guardan sus valores y nada más.
        public Vector3 NormalMappingLightPosition = Vector3.Zero;
        public float GlobalIlumination2D = 1f;
        public float GlobalFog2D = 0f;
        public bool FogEnabled = false;
        public Vector2 Gravedad2D = Vector2.Zero;
        public bool ActualizarFisica = false;

        public void LoadNormalMappingMultipleLightsBasics()
        {
            NormalMappingLightPosition = new Vector3(0, 1, 1);
        }

        public void LoadFisica2D(Vector2 gravedad)
        {
            Gravedad2D = gravedad;
        }
        #endregion

        #region MENU DE MUNDOS
        public float DesplazamientoActualMenu { get { return desplazamientoActualMenu; } }
        public float OffsetRestanteParaObjetivoMenu { get { return objetivoMenu - desplazamientoActualMenu; } }
        public int indiceMundoActual { get { return indiceMundo; } }

        /// <summary>
        /// Izquierda y derecha mueven el objetivo una tarjeta dentro de los límites del menú.
        /// </summary>
        public void GestionarDireccionesMenu()
        {
            if (input.IzquierdaApretada) objetivoMenu += DISTANCIA_ENTRE_MUNDOS_MENU;
            if (input.DerechaApretada) objetivoMenu -= DISTANCIA_ENTRE_MUNDOS_MENU;
            objetivoMenu = MathHelper.Clamp(objetivoMenu, LIMITE_IZQUIERDA_MENU, LIMITE_DERECHA_MENU);
        }

        /// <summary>
        /// El desplazamiento se acerca al objetivo cada frame y llega a él exactamente; el mundo
        /// actual es el de la tarjeta que queda en el centro de la pantalla.
        /// </summary>
        public void ActualizarMenu()
        {
            float restante = objetivoMenu - desplazamientoActualMenu;
            float paso = restante * MathHelper.Min(1f, 8f * lastMilliseconds / 1000f);
            if (Math.Abs(restante) < 1f || Math.Abs(paso) >= Math.Abs(restante))
                desplazamientoActualMenu = objetivoMenu;
            else
                desplazamientoActualMenu += paso;

            for (int i = 0; i < listaMundos.Count; i++)
            {
                if (listaMundos[i].IsInLimits(ANCHO_BASE / 2, DISTANCIA_ENTRE_MUNDOS_MENU / 2))
                    indiceMundo = i;
            }
        }
        #endregion

        #region FICHEROS
        /// <summary>
        /// Ruta de un fichero guardado, dentro de la carpeta FilesContainer de los datos locales
        /// del usuario.
        /// </summary>
        internal string RutaFichero(string nombre)
        {
            string carpeta = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), FilesContainer);
            System.IO.Directory.CreateDirectory(carpeta);
            return System.IO.Path.Combine(carpeta, nombre);
        }
        #endregion

        #region PUNTUACIONES
        public void AddNewHighScore(int score)
        {
            subGame.mScores.addEntry(0, new SpynDoctor.TopScoreEntry(Gamer.SignedInGamers[0].Gamertag, score), subGame.mSyncManager);
        }
        #endregion
    }
}
