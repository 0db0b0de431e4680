/*
 * Runs a game in three states that only move forward: a timed intro, a loading phase and play.
 * UpdateGlobal and DrawGlobal are called each frame and share the state. Loading starts only after
 * DrawGlobal has drawn the loading text once, because it sets the flag that UpdateGlobal checks.
 * When textures are preloaded, it calls LoadGame, builds the four common screens and reads the
 * saved files, in that order. During play, the game calls the Update* screen methods with an
 * active flag, and DrawGlobal layers those screens over its own drawing. Saving and reading go
 * through Escribir and Leer, with each file's fields written and read in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using SpynDoctor;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Plantilla de un juego del sistema: intro, carga, press start y el juego, con las pantallas
    /// comunes (logros, puntuaciones, créditos y opciones), los logros, las puntuaciones y los
    /// ficheros guardados. El juego rellena los métodos abstractos.
    /// </summary>
    public abstract class cSubGamePlantilla
    {
        private enum cEstadoSistema
        {
            intro,
            carga,
            juego,
        }

        #region VARIABLES
        protected cBase dBase;
        /// <summary>
        /// Together with the next field this sets the intro length in milliseconds as 1000 * frames
        /// / fps: the defaults give 1000 ms, and 60 frames at 30 fps give 2000 ms.
        /// </summary>
        protected int numFramesIntro = 1;
        protected float framesPerSecondIntro = 1;

        // El motion blur es de un renderizador que aquí no hay: la escena se dibuja sin él.
        protected bool MotionBlurActivado = false;
        protected float MotionBlurBlendAmount = 0;

        public bool GameServicesOn = false;

        /// <summary>
        /// One list of at most 10 entries; list 0 is the one shown on the scores screen and saved
        /// to disk.
        /// </summary>
        protected internal TopScoreListContainer mScores = new TopScoreListContainer(1, 10);
        protected internal OnlineDataSyncManager mSyncManager = new OnlineDataSyncManager();

        /// <summary>
        /// Null until first read through the LogroManager property; other code should go through
        /// the property.
        /// </summary>
        private cLogroManager logroManager;
        private cEstadoSistema estadoSistema = cEstadoSistema.intro;
        /// <summary>
        /// Milliseconds spent in the intro so far, summed from each frame's LastMilliseconds.
        /// </summary>
        private float tiempoIntro = 0;
        /// <summary>
        /// Set by DrawGlobal in the loading state; UpdateGlobal waits for it before starting the
        /// load.
        /// </summary>
        private bool cargaDibujada = false;
        /// <summary>
        /// True at start, so play opens on the press-start screen; while true its background fades
        /// in, otherwise it fades out.
        /// </summary>
        private bool enPressStart = true;
        private cTexto2D textoCarga;

        private cPantalla pantallaCreditos, pantallaScores, pantallaLogros, pantallaOpciones;
        /// <summary>
        /// One base per achievement, in the same order as LogroManager.ListaLogros: index i of both
        /// lists must refer to the same achievement.
        /// </summary>
        private List<cFondo> listaFondosLogros = new List<cFondo>();
        #endregion

        #region HOOKS DEL JUEGO
        public abstract void DefineLogrosInManager();
        public abstract void DefineDefaultOnlineHighscores();
        public abstract void VolverAMenuMundo();
        public abstract void JustoAntesDeCarga();
        public abstract void EjecutarEnParaleloALaIntro();
        public abstract void LoadGame();
        public abstract void UpdateGame();
        public abstract void SetTextoAPostearEnTwitter();
        public abstract void DrawGame_BeforeMainClear();
        public abstract void DrawGame_3DBeforeMotionBlur();
        public abstract void DrawGame_3DWithMotionBlur();
        public abstract void DrawGame_3DAfterMotionBlur();
        public abstract void DrawGame_2D();
        public abstract void ResetAllSaveGameData();
        public abstract void ReadSaveGameData(BinaryReader reader);
        public abstract void WriteSaveGameData(BinaryWriter writer);
        public abstract void DeleteSaveGameAllData();
        #endregion

        public cLogroManager LogroManager
        {
            get
            {
                if (logroManager == null) logroManager = new cLogroManager(dBase);
                return logroManager;
            }
        }

        #region BUCLE PRINCIPAL
        public void UpdateGlobal(GameTime gameTime)
        {
            // Runs first so LastMilliseconds is current for every timer and fade updated below in
            // the same frame.
            dBase.ActualizarFrame(gameTime);
            switch (estadoSistema)
            {
                case cEstadoSistema.intro:
                    EjecutarEnParaleloALaIntro();
                    tiempoIntro += dBase.LastMilliseconds;
                    // For example, with 60 frames at 30 fps, the state changes on the first frame
                    // where the sum reaches 2000 ms; JustoAntesDeCarga runs exactly once.
                    if (tiempoIntro >= 1000f * numFramesIntro / framesPerSecondIntro)
                    {
                        JustoAntesDeCarga();
                        estadoSistema = cEstadoSistema.carga;
                    }
                    break;
                // The preload call is repeated each frame until it returns true; only then does
                // the rest of loading run, all in one frame.
                case cEstadoSistema.carga:
                    // La carga empieza después de un frame dibujado con el texto de carga.
                    if (cargaDibujada && dBase.PreloadAllTexturesInDictionaryManual())
                    {
                        // Order matters: LoadPantallas creates one base line per achievement
                        // already in ListaLogros, so achievements must be added before this point,
                        // and LeerDeDisco then fills data into what the game and screens have set
                        // up.
                        LoadGame();
                        LoadPantallas();
                        LeerDeDisco();
                        estadoSistema = cEstadoSistema.juego;
                    }
                    break;
                case cEstadoSistema.juego:
                    dBase.ActualizarMenu();
                    UpdateGame();
                    LogroManager.Update();
                    dBase.UpdateExtended();
                    // A rate of 2 per second takes the press-start background from hidden to fully
                    // visible in half a second.
                    if (enPressStart)
                        dBase.Common.fondoPressStart.IncrementarFading(2);
                    else
                        dBase.Common.fondoPressStart.DecrementarFading(2);
                    break;
            }
        }

        public void DrawGlobal()
        {
            Microsoft.Xna.Framework.Graphics.GraphicsDevice graphicsDevice = dBase.Game.GraphicsDevice;
            // Before play only a black clear is drawn, plus the loading text during loading; the
            // game hooks and screens are not touched because they do not exist yet.
            if (estadoSistema != cEstadoSistema.juego)
            {
                graphicsDevice.Clear(Color.Black);
                if (estadoSistema == cEstadoSistema.carga)
                {
                    if (textoCarga == null)
                    {
                        textoCarga = new cTexto2D(dBase);
                        textoCarga.Texto = "Loading...";
                        textoCarga.Position2D = dBase.PosicionTextoLoadingEnJuegoCargaPrincipal;
                    }
                    textoCarga.Draw();
                    // The next UpdateGlobal sees this and starts the load, so the text is already
                    // on screen while loading blocks.
                    cargaDibujada = true;
                }
                return;
            }
            // Runs before the main clear; everything after it is drawn in back-to-front order, so
            // later lines appear on top.
            DrawGame_BeforeMainClear();
            graphicsDevice.Clear(Color.Black);
            // The three 3D hooks run in this order, and only when 3D mode is on; the 2D hook runs
            // either way.
            if (dBase._3DModeON)
            {
                DrawGame_3DBeforeMotionBlur();
                DrawGame_3DWithMotionBlur();
                DrawGame_3DAfterMotionBlur();
            }
            DrawGame_2D();
            pantallaCreditos.Draw();
            pantallaScores.Draw();
            pantallaLogros.Draw();
            // Achievement descriptions are drawn only while the achievements screen is at least
            // partly visible.
            if (pantallaLogros.Fading > 0)
            {
                foreach (cLogroGenerico logro in LogroManager.ListaLogros)
                    logro.DrawDescripcionExtended();
            }
            pantallaOpciones.Draw();
            LogroManager.Draw();
            dBase.Common.fondoPressStart.Draw();
            dBase.TextoDebugExterno.Draw();
        }

        /// <summary>
        /// Al cerrar el juego se guarda todo.
        /// </summary>
        public void EndGame()
        {
            // Before play nothing has been read from disk yet, so returning here keeps the saved
            // files from being overwritten.
            if (estadoSistema != cEstadoSistema.juego) return;
            SaveSaveGamesInDisk();
            SaveLogrosInDisk();
            SaveScoresInDisk();
            SaveSettingsInDisk();
        }
        #endregion

        #region PRESS START Y SALIDA
        /// <summary>
        /// Para el menú de mundos: Back vuelve a press start; en press start, Start o A vuelven al
        /// menú y Back cierra el juego. Fuera de press start, izquierda y derecha mueven el menú.
        /// </summary>
        protected void ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone()
        {
            cInput input = dBase.Input;
            if (enPressStart)
            {
                // Start or A leaves press start; the game can only be closed from press start, and
                // Back elsewhere returns there instead.
                if (input.GetButtonPressedAS(cPad.Start) || input.GetButtonPressedAS(cPad.A))
                {
                    enPressStart = false;
                    input.Reset(0.25f, 0.3f);
                }
                else if (input.BackApretadoEnPhone)
                {
                    dBase.Game.Exit();
                }
            }
            else if (input.BackApretadoEnPhone)
            {
                enPressStart = true;
                input.Reset(0.25f, 0.3f);
            }
            else
            {
                dBase.GestionarDireccionesMenu();
            }
        }
        #endregion

        #region PANTALLAS
        /// <summary>
        /// Fondo, capa superior y texto de una de las pantallas comunes. Aparece mientras está
        /// activa, y ya visible del todo atiende a sus botones.
        /// </summary>
        private class cPantalla
        {
            /// <summary>
            /// List order is draw order: index 0 is the background and the last is the upper layer,
            /// so inserts at index 1 and above land between them.
            /// </summary>
            public List<cFondo> ListaFondos = new List<cFondo>();
            public cTexto2D Texto;

            public cPantalla(cBase dBase, string fondo, string fondoSuperior, float tamanoTexto)
            {
                ListaFondos.Add(new cFondo(dBase, fondo, new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.idiomaYPlataforma));
                ListaFondos.Add(new cFondo(dBase, fondoSuperior, new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.idiomaYPlataforma));
                Texto = new cTexto2D(dBase);
                // With left alignment, the text's left edge sits at x 60 and its first line's
                // mid-height 60 units below the top, since cTexto2D draws at minus Y.
                Texto.Position2D = new Vector2(60, -60);
                Texto.Size = tamanoTexto;
                Texto.relativeTo = cRelative.izquierda;
                // Setting Fading goes through the setter, so every layer and the text start fully
                // hidden.
                Fading = 0;
            }

            /// <summary>
            /// The getter reads only the text, while the setter and Update move all parts together,
            /// so the text value stands for the whole screen.
            /// </summary>
            public float Fading
            {
                get { return Texto.Fading; }
                set
                {
                    foreach (cFondo fondo in ListaFondos) fondo.Fading = value;
                    Texto.Fading = value;
                }
            }

            /// <summary>
            /// Devuelve si la pantalla está entera a la vista.
            /// </summary>
            public bool Update(bool activo)
            {
                // A rate of 1 per second makes a full fade take one second; a 16 ms frame moves
                // each part by 0.016.
                foreach (cFondo fondo in ListaFondos)
                {
                    if (activo) fondo.IncrementarFading(1); else fondo.DecrementarFading(1);
                }
                if (activo) Texto.IncrementarFading(1); else Texto.DecrementarFading(1);
                // Returns true only when the screen is active and fully shown, so a screen still
                // fading in does not react to buttons.
                return activo && Fading >= 1;
            }

            public void Draw()
            {
                if (Fading <= 0) return;
                foreach (cFondo fondo in ListaFondos) fondo.Draw();
                Texto.Draw();
            }
        }

        private void LoadPantallas()
        {
            pantallaCreditos = new cPantalla(dBase, "fondoCreditos", "fondoCreditosSuperior", 36);
            pantallaCreditos.Texto.Texto = "MegaUP\n\nA car that uploads megabytes as it drives.\n\nMade with the Fenlerex system.\n\nThanks for playing!";
            pantallaScores = new cPantalla(dBase, "fondoScore", "fondoScoreSuperior", 40);
            // Index 1 places the score base above the background and below the upper layer.
            pantallaScores.ListaFondos.Insert(1, new cFondo(dBase, "fondoBaseScore", new Vector2(512, -384), new Vector2(900, 600), cPrefijo.cTipoPrefijo.ninguno));
            pantallaLogros = new cPantalla(dBase, "fondoLogros", "fondoLogrosSuperior", 22);
            pantallaLogros.ListaFondos.Insert(1, new cFondo(dBase, "fondoBaseLogroPorPantalla", new Vector2(512, -384), new Vector2(960, 720), cPrefijo.cTipoPrefijo.ninguno));
            // Una base por logro, detrás de su línea: la de desbloqueado o la de bloqueado.
            for (int i = 0; i < LogroManager.ListaLogros.Count; i++)
            {
                // Lines are 22 units apart, matching text size 22 and the text starting at y -60:
                // achievement 0 sits at -60, and achievement 2 at -104.
                cFondo fondoLinea = new cFondo(dBase, "fondoBaseDescripcionLogro", new Vector2(512, -60 - 22 * i), new Vector2(920, 21), cPrefijo.cTipoPrefijo.ninguno);
                listaFondosLogros.Add(fondoLinea);
                // Index 2 + i keeps the bases after the achievements base at index 1 and before
                // the upper layer.
                pantallaLogros.ListaFondos.Insert(2 + i, fondoLinea);
            }
            // Set again so the bases inserted after construction also start hidden.
            pantallaLogros.Fading = 0;
            pantallaOpciones = new cPantalla(dBase, "fondoOpciones", "fondoOpcionesSuperior", 40);
        }

        protected void UpdateCreditosManager(bool activo)
        {
            // The B or Back check runs only on frames where the screen is fully visible.
            if (pantallaCreditos.Update(activo)) ComprobarVueltaDePantalla();
        }

        protected void UpdatePosicionScoresManager(bool activo)
        {
            // Rebuilt every frame while active, so score changes show at once.
            if (activo) pantallaScores.Texto.Texto = GetTextoOnlineHighscores();
            if (pantallaScores.Update(activo)) ComprobarVueltaDePantalla();
        }

        protected void UpdateListaDescripcionesLogros(bool activo)
        {
            if (activo) EscribirListaLogros();
            if (pantallaLogros.Update(activo)) ComprobarVueltaDePantalla();
        }

        /// <summary>
        /// Una línea por logro, sobre la base de desbloqueado o la de bloqueado.
        /// </summary>
        private void EscribirListaLogros()
        {
            string texto = "";
            for (int i = 0; i < LogroManager.ListaLogros.Count; i++)
            {
                cLogroGenerico logro = LogroManager.ListaLogros[i];
                texto += LogroManager.GetLinea(logro) + "\n";
                // Indexes listaFondosLogros by the achievement's position, so both lists must have
                // the same length.
                listaFondosLogros[i].TextureName = logro.Activado ? "fondoBaseDescripcionLogroDesb" : "fondoBaseDescripcionLogro";
            }
            pantallaLogros.Texto.Texto = texto;
        }

        /// <summary>
        /// A cambia la música, Y los efectos, X borra los datos guardados. Las dos opciones se
        /// guardan al cambiarlas.
        /// </summary>
        protected void UpdateOptionsManager(bool activo)
        {
            // Written every frame, active or not, so the text is current while the screen fades
            // in.
            pantallaOpciones.Texto.Texto = "A: Music " + (dBase.MusicaActivada ? "ON" : "OFF")
                + "\nY: Sound effects " + (dBase.EfectosActivados ? "ON" : "OFF")
                + "\nX: Delete saved data\n\nB: Back";
            if (!pantallaOpciones.Update(activo)) return;
            cInput input = dBase.Input;
            // The else-if chain handles one option per frame; B is checked only when none of A, Y
            // or X is pressed.
            if (input.GetButtonPressedAS(cPad.A))
            {
                dBase.MusicaActivada = !dBase.MusicaActivada;
                // Sounds of that type are stopped only when the option turns off; turning it back
                // on does not restart them.
                DetenerSonidos(cSound.cTipoSonido.musica, dBase.MusicaActivada);
                SaveSettingsInDisk();
            }
            else if (input.GetButtonPressedAS(cPad.Y))
            {
                dBase.EfectosActivados = !dBase.EfectosActivados;
                DetenerSonidos(cSound.cTipoSonido.efecto, dBase.EfectosActivados);
                SaveSettingsInDisk();
            }
            else if (input.GetButtonPressedAS(cPad.X))
            {
                // Only the game's delete hook runs here; settings are not saved for this option.
                DeleteSaveGameAllData();
            }
            else
            {
                ComprobarVueltaDePantalla();
            }
        }

        private void DetenerSonidos(cSound.cTipoSonido tipo, bool activado)
        {
            // Sounds are stopped only when their option is off.
            if (activado) return;
            foreach (cSound sonido in dBase.listaSonidos)
                if (sonido.TipoSonido == tipo) sonido.Stop();
        }

        private void ComprobarVueltaDePantalla()
        {
            if (dBase.Input.GetButtonPressedAS(cPad.B) || dBase.Input.BackApretadoEnPhone)
                VolverAMenuMundo();
        }
        #endregion

        #region LOGROS Y PUNTUACIONES
        protected void AddLogro(cLogroGenerico logro)
        {
            // Must be called before loading ends, since LoadPantallas creates the per-achievement
            // bases only once.
            LogroManager.ListaLogros.Add(logro);
        }

        /// <summary>
        /// La lista de puntuaciones, una entrada por línea.
        /// </summary>
        protected string GetTextoOnlineHighscores()
        {
            // Each entry becomes a line such as "1. name  1500"; an empty list gives an empty
            // string.
            string texto = "";
            IList<TopScoreEntry> lista = mScores.getList(0);
            for (int i = 0; i < lista.Count; i++)
                texto += (i + 1).ToString() + ". " + lista[i].Gamertag + "  " + lista[i].Score.ToString() + "\n";
            return texto;
        }
        #endregion

        #region TWITTER Y PERFILES
        // Publicar en Twitter y el selector de perfiles de la consola son servicios que aquí no
        // existen: los dos gestores quedan inactivos y no dibujan nada; el bloqueo se guarda.
        protected Vector2 TwitterManagerPosition2D;
        private bool twitterBloqueado, profileBloqueado;

        protected bool TwitterManagerActivado { get { return false; } }
        protected bool ProfileManagerActivado { get { return false; } }

        protected void BloquearTwitterManager(bool bloquear)
        {
            twitterBloqueado = bloquear;
        }

        protected void BloquearProfileManager(bool bloquear)
        {
            profileBloqueado = bloquear;
        }

        protected void DrawTwitterManager()
        {
        }
        #endregion

        #region FICHEROS
        protected void SaveSaveGamesInDisk()
        {
            Escribir(dBase.SaveGameFileNameBase + ".savegame", WriteSaveGameData);
        }

        protected void SaveLogrosInDisk()
        {
            Escribir(dBase.LogrosFileNameBase + ".savegame", LogroManager.Write);
        }

        protected void SaveScoresInDisk()
        {
            Escribir(dBase.ScoresFileNameBase + ".savegame", writer =>
            {
                // The version is written before the entries so LeerDeDisco can check it before
                // reading them.
                writer.Write(dBase.VersionOnlineHighscores);
                mScores.write(writer);
            });
        }

        private void SaveSettingsInDisk()
        {
            Escribir(dBase.LastSavedSettingsFileName, writer =>
            {
                // Field order must match the two ReadBoolean calls in LeerDeDisco.
                writer.Write(dBase.MusicaActivada);
                writer.Write(dBase.EfectosActivados);
            });
        }

        /// <summary>
        /// Lee lo guardado al terminar la carga; sin partida guardada se parte de cero, y sin
        /// puntuaciones de esta versión, de las puntuaciones por defecto.
        /// </summary>
        private void LeerDeDisco()
        {
            // Leer returns false only when the file does not exist; a read error throws instead of
            // reaching ResetAllSaveGameData.
            if (!Leer(dBase.SaveGameFileNameBase + ".savegame", ReadSaveGameData))
                ResetAllSaveGameData();
            Leer(dBase.LogrosFileNameBase + ".savegame", LogroManager.Read);
            // Stays -1 when the scores file is missing, so that case also falls through to the
            // default scores below.
            int version = -1;
            Leer(dBase.ScoresFileNameBase + ".savegame", reader =>
            {
                version = reader.ReadInt32();
                // With a different version the entries are not read, and the default scores are
                // loaded after this block.
                if (version == dBase.VersionOnlineHighscores) mScores.read(reader);
            });
            if (version != dBase.VersionOnlineHighscores)
                DefineDefaultOnlineHighscores();
            // Without a settings file the current music and effects values stay as they are.
            Leer(dBase.LastSavedSettingsFileName, reader =>
            {
                dBase.MusicaActivada = reader.ReadBoolean();
                dBase.EfectosActivados = reader.ReadBoolean();
            });
        }

        private void Escribir(string nombre, Action<BinaryWriter> escritura)
        {
            // File.Create replaces any existing file, and the using block closes the writer and
            // its stream even if the write throws.
            using (BinaryWriter writer = new BinaryWriter(File.Create(dBase.RutaFichero(nombre))))
                escritura(writer);
        }

        private bool Leer(string nombre, Action<BinaryReader> lectura)
        {
            string ruta = dBase.RutaFichero(nombre);
            // A missing file is the only case that returns false without calling the read
            // delegate.
            if (!File.Exists(ruta)) return false;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(ruta)))
                lectura(reader);
            return true;
        }
        #endregion
    }
}
