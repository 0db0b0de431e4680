/*
 * Runs a game session as a two-level state machine driven once per frame from UpdateGame. The
 * outer state picks between the world menu, the score, achievements, credits and options screens,
 * and gameplay. Inside gameplay a second state steps through start, play, restart and an
 * end-of-run summary. The constructor builds the shared extended base, and LoadGame must then
 * create the worlds, menu and scene objects before any update or draw touches them. Fades, music,
 * summary slide-in and draw gating all read the same two state fields and offsetResumen, so a
 * state change shows up in every one of them.
 */
using System;
using System.Collections.Generic;

//XNA
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace SistemaFenlerexNamespace
{
    public class MegaUPGame : cSubGamePlantilla
    {
        #region CLASS VARIABLES


        /// <summary>
        /// Extended base shared with the worlds, the logic handler and the lighting. The
        /// constructor also stores it in dBase, so base-class code and this class work on the same
        /// object.
        /// </summary>
        private cBaseExtendida dBaseExtendida;

        /// <summary>
        /// One-shot latch for the restart sequence: GestionarEstadoPartidaReiniciando resets the
        /// map only while this is true, then clears it. Every path that enters reiniciando sets it
        /// back to true first.
        /// </summary>
        bool resetearMapaEnEstadoReiniciando = true;

        #region MUNDOS

        /// <summary>
        /// Filled by LoadMapas with five entries and indexed by dBaseExtendida.indiceMundoActual,
        /// so that index must stay within 0..4 or GetMundoActual throws.
        /// </summary>
        private List<cMundoGenericoExtendido> listaMundos = new List<cMundoGenericoExtendido>();

        #endregion

        private string textoResumen = "";
        List<cFondoAnimado> listaFondosMenuBase = new List<cFondoAnimado>();
        List<cFondo> listaFondosMenuNubes = new List<cFondo>();

        #region ESTADOS

        private cEstadoJuego estadoJuegoActual;
        /// <summary>
        /// Starts at neutro. estadoJuegoActual has no initializer, so it starts at the enum's zero
        /// value, loading.
        /// </summary>
        private cEstadoPartida estadoPartidaActual = cEstadoPartida.neutro;

        #endregion

        /// <summary>
        /// Play time in seconds, summed from frame milliseconds only while unpaused in the parado
        /// state and zeroed by ResetMapa.
        /// </summary>
        float tiempoActual = 0;
        int numIntentosActual = 0;

        /// <summary>
        /// Menu scroll still left before the current world is centred. It is copied from the base
        /// after the worlds update, and play is only accepted when it is exactly 0.
        /// </summary>
        float desplazamientoQueQuedaParaPosicionObjetivoMenu = 0;

        private bool hayQueDesbloquearAlInicio = true;

        #region CEREBROS

        LOGICA_NAMESPACE.cLogica manejadorLogica;

        #endregion

        #region SONIDOS

        cSound sonidoPantallaAcabada;

        #endregion

        #region TIMERS

        cTimer temporizadorReiniciando;
        cTimer temporizadorMinimoEnResumen;
        cTimer temporizadorAntesDeEjecutarMusicaMenuEnIntro;

        #endregion

        #region TEXTOS

        cTexto2D textoPausa;

        #endregion

        #region BOTONES EN PAUSA
        cFondo fondoPausa;

        #endregion

        #region VARIABLES DE RESUMEN

        /// <summary>
        /// Vertical slide of the summary panel in pixels: 0 means fully in place, 1024 means fully
        /// moved out. Gameplay drawing and summary button input both depend on it.
        /// </summary>
        float offsetResumen = 0;
        cFondo fondoResumenNube1, fondoResumenNube2;

        cTexto2D contenedorTextoResumenA, contenedorTextoResumenB;
        cBoton botonSiguienteResumen, botonBackResumen, botonReiniciarResumen;

        #endregion

        #region VARIABLES EN ESTADO PARTIDA

        cFondo fondoIniciando;
        cFondo fondoEnGo;
        cBoton botonContinuarPausa, botonBackPausa, botonRestartPausa, botonForzarVictoriaPausa;
        cTexto2D textoInformacionEnJuego;
        cBoton botonPausa;

        #endregion

        #region VARIABLES EN PRESTART

        cFondo fondoIniciandoNadaMasCargar;
        cBoton botonBackSeleccionNiveles;

        #endregion

        #region MANEJADOR ILUMINACION 2D

        cManejadorIluminacion2D manejadorIluminacion;

        #endregion

        #region SONIDOS

        cSound musicaMenu, musicaJuego, sonidoSeleccion;

        #endregion

        #region VARIABLES DE MENU

        cFondo fondoMenuSuperior;
        cBoton botonPlayInvisible;

        cTimer temporizadorEntreCambioDeMapa;
        cTimer temporizadorNadaMasCargar;

        cFondoAnimado animacionDistanciaRecorridaMenu;
        cTexto2D textoDistanciaMaximaRecorridaMenu;

        #endregion

        #region TIMERS EN MENU

        cTimer temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar;
        cTimer temporizadorGuardado;
        cTimer temporizadorEntreVibraciones;
        cTimer temporizadorProfileManagerDesactivado;

        #endregion

        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Sets up depth testing, builds the extended base with lighting, common data and 2D
        /// physics, and creates the two looping music tracks. LoadFisica2D gets -1960 *
        /// Vector2.UnitY, the vector (0, -1960).
        /// </summary>
        public MegaUPGame(Game game, GraphicsDeviceManager GraphicsDeviceManager)
        {
            numFramesIntro = 161;
            framesPerSecondIntro = 12.5f;
            MotionBlurActivado = true;
            MotionBlurBlendAmount = 150;
            DepthStencilState estadoProfundidad = new DepthStencilState();
            estadoProfundidad.DepthBufferEnable = true;
            estadoProfundidad.DepthBufferWriteEnable = true;
            game.GraphicsDevice.DepthStencilState = estadoProfundidad;
            numFramesIntro = 1;
            dBaseExtendida = new cBaseExtendida(game, this, GraphicsDeviceManager);
            dBaseExtendida.LoadNormalMappingMultipleLightsBasics();
            dBaseExtendida.GameServicesOn = true;
            dBaseExtendida.LoadCommon();
            dBaseExtendida.FogEnabled = false;
            dBaseExtendida.LoadFisica2D(-1960 * Vector2.UnitY);
            // Later code goes through both dBase and dBaseExtendida, so both names must point to
            // this one object.
            dBase = dBaseExtendida;
            musicaMenu = new cSound(dBase, "musicaMenu", true);
            musicaMenu.TipoSonido = cSound.cTipoSonido.musica;
            musicaJuego = new cSound(dBase, "musicaEscena_1", true);
            musicaJuego.TipoSonido = cSound.cTipoSonido.musica;
            // EjecutarEnParaleloALaIntro counts this 12.5 timer down and only starts the menu
            // music once it reports zero.
            temporizadorAntesDeEjecutarMusicaMenuEnIntro = new cTimer(dBase);
            temporizadorAntesDeEjecutarMusicaMenuEnIntro.ActualTime = 12.5f;
        }
        #endregion

        #region MANEJO DE ESTADOS

        #region ESTADO JUGANDO

        /// <summary>
        /// Refreshes the HUD text and stops the menu track, then runs the handler for the current
        /// match sub-state. Each handler may change estadoPartidaActual, and the new state takes
        /// effect on the next frame.
        /// </summary>
        private void GestionarEstadoJugando()
        {
            GestionarMarcadoresFondosYBotonesJugando();
            GestionarMusica();
            switch (estadoPartidaActual)
            {
                case cEstadoPartida.neutro: GestionarEstadoPartidaNeutro(); break;
                case cEstadoPartida.enGo: GestionarEstadoPartidaEnGo(); break;
                case cEstadoPartida.parado: GestionarEstadoPartidaParado(); break;
                case cEstadoPartida.resumen: GestionarEstadoPartidaResumen(); break;
                case cEstadoPartida.reiniciando: GestionarEstadoPartidaReiniciando(); break;
            }
        }

        #region JUGANDO --> REINICIAR PARTIDA

        /// <summary>
        /// Restart sequence. While temporizadorReiniciando runs, the start overlay fades in. The
        /// map is reset once, at the first frame the overlay is fully opaque, so the reset is
        /// hidden. After the timer ends the overlay fades out, and only when it reaches 0 does the
        /// match return to neutro.
        /// </summary>
        private void GestionarEstadoPartidaReiniciando()
        {
            bool permitoPasarAEstadoJugando = true;
            if (!temporizadorReiniciando.GetZero())
            {
                permitoPasarAEstadoJugando = false;
                fondoIniciando.IncrementarFading(1);
            }
            else
            {
                fondoIniciando.DecrementarFading(1);
            }
            // Both conditions are needed. Fading alone would reset the map on every opaque frame,
            // and the flag alone would reset it before the overlay hides the scene.
            if (fondoIniciando.Fading >= 1 && resetearMapaEnEstadoReiniciando == true)
            {
                resetearMapaEnEstadoReiniciando = false;
                // Passing true keeps estadoPartidaActual at reiniciando, so this handler keeps
                // running through the fade-out.
                ResetMapa(true, "reiniciando");
            }
            if (fondoIniciando.Fading > 0)
            {
                permitoPasarAEstadoJugando = false;
            }
            // The timer is updated after it has been read. The frame that first sees zero still
            // counts as running only if the previous update left time on it.
            temporizadorReiniciando.Update();
            if (permitoPasarAEstadoJugando == true)
            {
                estadoPartidaActual = cEstadoPartida.neutro;
                estadoJuegoActual = cEstadoJuego.jugando;
            }
        }

        #endregion

        #region JUGANDO --> NEUTRO

        /// <summary>
        /// Entry state of a match. It keeps player input blocked and fades the start overlay out.
        /// Once the overlay is gone it clears the GO graphic and hands over to parado, where play
        /// time starts counting.
        /// </summary>
        private void GestionarEstadoPartidaNeutro()
        {
            dBaseExtendida.inputBloqueadoPorNoJugando = true;
            fondoIniciando.DecrementarFading(1);
            if (fondoIniciando.Fading <= 0)
            {
                fondoEnGo.Fading = 0;
                estadoPartidaActual = cEstadoPartida.parado;
            }
        }

        #endregion

        #endregion

        #region GESTION ESTADOS PRINCIPAL

        /// <summary>
        /// Top-level dispatcher, called once per frame from UpdateGame unless the system guide is
        /// visible. loading lasts exactly one frame before switching to menuMundo.
        /// </summary>
        private void UpdateEstados()
        {
            switch (estadoJuegoActual)
            {
                case cEstadoJuego.loading:
                    dBase.ActualizarFisica = false;
                    dBaseExtendida.inputBloqueadoPorNoJugando = true;
                    GestionarVisualizacionMenuMundo();
                    estadoJuegoActual = cEstadoJuego.menuMundo;
                    break;
                case cEstadoJuego.menuMundo:
                    dBase.ActualizarFisica = false;
                    base.ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone();
                    DesbloquearAlInicio();
                    dBaseExtendida.inputBloqueadoPorNoJugando = true;

                    dBase.Common.GestionarOpcionDeCompra();

                    GestionarManejoMenuMundo();
                    GestionarVisualizacionMenuMundo();
                    break;
                case cEstadoJuego.score:
                    dBase.Common.GestionarOpcionDeCompra();
                    // Outside gameplay GestionarJuegoPausado forces EnPausa off, so these screens
                    // always fade the pause overlay out.
                    GestionarJuegoPausado();
                    ActualizarMusica();
                    break;
                case cEstadoJuego.logros:
                    dBase.Common.GestionarOpcionDeCompra();
                    GestionarJuegoPausado();
                    ActualizarMusica();
                    break;
                case cEstadoJuego.opciones:
                    dBase.Common.GestionarOpcionDeCompra();
                    GestionarJuegoPausado();
                    ActualizarMusica();
                    break;
                case cEstadoJuego.creditos:
                    dBase.Common.GestionarOpcionDeCompra();
                    GestionarJuegoPausado();
                    ActualizarMusica();
                    break;
                case cEstadoJuego.jugando:
                    // Physics and input are switched on here, before GestionarEstadoJugando. The
                    // neutro and enGo handlers set input back to blocked later in the same frame,
                    // so during those sub-states their setting wins.
                    dBase.ActualizarFisica = true;
                    dBaseExtendida.inputBloqueadoPorNoJugando = false;
                    GestionarJuegoPausado();
                    GestionarEstadoJugando();
                    ActualizarMusica();
                    break;
            }
        }

        #endregion

        #region PAUSA Y VUELTA A MAPAS
        /// <summary>
        /// Clears the pause flag whenever the game is not in gameplay, then fades the in-game HUD
        /// and the pause overlay in opposite directions at step 9. During gameplay
        /// GestionarEstadoPartidaParado also steps the same elements by 1 in the same direction in
        /// the same frame.
        /// </summary>
        void GestionarJuegoPausado()
        {
            if (estadoJuegoActual != cEstadoJuego.jugando)
            {
                dBaseExtendida.EnPausa = false;
            }
            if (dBaseExtendida.EnPausa == true)
            {
                textoInformacionEnJuego.DecrementarFading(9);
                textoPausa.IncrementarFading(9);
                botonPausa.DecrementarFading(9);
                fondoPausa.IncrementarFading(9);
                botonContinuarPausa.IncrementarFading(9);
                botonBackPausa.IncrementarFading(9);
                botonRestartPausa.IncrementarFading(9);
                botonForzarVictoriaPausa.IncrementarFading(9);
            }
            else
            {
                textoInformacionEnJuego.IncrementarFading(9);
                textoPausa.DecrementarFading(9);
                botonPausa.IncrementarFading(9);
                fondoPausa.DecrementarFading(9);
                botonContinuarPausa.DecrementarFading(9);
                botonBackPausa.DecrementarFading(9);
                botonRestartPausa.DecrementarFading(9);
                botonForzarVictoriaPausa.DecrementarFading(9);
            }
        }
        #endregion

        #region GESTION RESUMEN
        /// <summary>
        /// Drives the summary slide. While the summary is shown, GestionarEstadoPartidaResumen
        /// lowers offsetResumen toward 0. In every other sub-state this method raises it by the
        /// frame's milliseconds, capped at 1024, so the panel slides back out.
        /// </summary>
        void GestionarResumen()
        {
            if (estadoPartidaActual == cEstadoPartida.resumen)
            {
                // The first cloud texture carries the language suffix, so it is re-selected each
                // frame the summary is shown and follows a language change.
                fondoResumenNube1.TextureNameWithManualSufix = "fondoResumenNube1" + cPrefijo.GetSufixSoloIdiomaAuto();
            }
            else
            {
                offsetResumen += dBase.GameTime.ElapsedGameTime.Milliseconds;
                if (offsetResumen >= 1024)
                {
                    offsetResumen = 1024;
                }
            }
            // Positions are rewritten only while the panel is off its rest point. At offset 1024
            // the objects keep their last positions. The first cloud then sits at y = -384 + 1024
            // = 640 and the second at -1408, moving in opposite directions.
            if (offsetResumen < 1024)
            {
                fondoResumenNube1.Position2D = new Vector2(512, -384 + offsetResumen);
                fondoResumenNube2.Position2D = new Vector2(512, -384 - offsetResumen);
                contenedorTextoResumenA.Position2D = new Vector2(80, -145 + offsetResumen);
                contenedorTextoResumenB.Position2D = new Vector2(580, -300 + offsetResumen);
                botonSiguienteResumen.Position2D = new Vector2(262, -680 + offsetResumen);
                botonReiniciarResumen.Position2D = new Vector2(512, -680 + offsetResumen);
                botonBackResumen.Position2D = new Vector2(762, -680 + offsetResumen);
                TwitterManagerPosition2D = offsetResumen * Vector2.UnitY;
            }
            // The cooldown used by DesbloquearSiguienteFaseYGuardar is advanced here on every
            // frame, whatever the state.
            temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.Update();
        }
        #endregion


        /// <summary>
        /// Throws if indiceMundoActual falls outside the five entries added by LoadMapas.
        /// </summary>
        private cMundoGenericoExtendido GetMundoActual()
        {
            return listaMundos[dBaseExtendida.indiceMundoActual];
        }

        #region CRITERIOS VUELTA A MENU

        private void ForzarVueltaAMenu(string zona)
        {
            temporizadorProfileManagerDesactivado.ActualTime = 2;
        }

        #endregion

        /// <summary>
        /// Builds the HUD line. The file count is (distance + extra) / 20 truncated. For example,
        /// distance 430.7 with 50 extra gives 480.7 / 20 = 24.03, shown as 24, followed by "MB:
        /// 430" and "EXTRA MB: 50".
        /// </summary>
        void GestionarMarcadoresFondosYBotonesJugando()
        {
            textoInformacionEnJuego.Texto =
                ("" + (int)((dBaseExtendida.DistanciaActualRecorrida + dBaseExtendida.ExtraMegas) / 20f))
                +
                " FILES UPLOADED, MB: " + ((int)(dBaseExtendida.DistanciaActualRecorrida))
                +
                "    EXTRA MB: " + dBaseExtendida.ExtraMegas
                ;
        }

        /// <summary>
        /// Score out of two parts, each floored at 0. The time part is 1000 minus seconds/100 and
        /// the attempts part is 1000 minus 10 per attempt. For example, 250 s and 3 attempts give
        /// 997.5 + 970 = 1967.5, returned as 1967.
        /// </summary>
        int GetHighscoreActual()
        {
            float tiempoHighscore = 1000 - (tiempoActual / 100);
            if (tiempoHighscore <= 0)
            {
                tiempoHighscore = 0;
            }
            float intentosHighscore = 1000 - 10 * numIntentosActual;
            if (intentosHighscore <= 0)
            {
                intentosHighscore = 0;
            }
            return ((int)(tiempoHighscore + intentosHighscore));
        }


        #region GESTION MUSICA

        void GestionarMusica()
        {
            musicaMenu.Stop();
        }

        #endregion

        /// <summary>
        /// Ends a run by adding the current distance to the lifetime total and submitting the best
        /// distance, not the current one, as a high score. It then plays the finish sound and
        /// enters resumen. parado no longer runs after that, so this fires once per run.
        /// </summary>
        void NuevoNivelAcabado()
        {
            //Acabado Normal
            dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio += (int)dBaseExtendida.DistanciaActualRecorrida;
            dBase.AddNewHighScore(((int)dBaseExtendida.DistanciaMaximaRecorrida));
            sonidoPantallaAcabada.Play();
            estadoPartidaActual = cEstadoPartida.resumen;
        }

        #region GUARDADO

        void GuardarRecordsActuales(string zona)
        {
        }

        /// <summary>
        /// Runs only when its 1.4 s cooldown has reported zero, which keeps repeated button frames
        /// from saving or switching state twice. It sets the restart timer and the reiniciando and
        /// jugando states. Callers that go back to the menu overwrite those states right after this
        /// returns.
        /// </summary>
        void DesbloquearSiguienteFaseYGuardar(bool haciaMenu)
        {

            if (temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.GetZero())
            {
                temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.ActualTime = 1.4f;
                GuardarRecordsActuales("DesbloquearSiguienteFaseYGuardar");
                temporizadorReiniciando.ActualTime = 1;
                estadoPartidaActual = cEstadoPartida.reiniciando;
                estadoJuegoActual = cEstadoJuego.jugando;
                // Only the path back to the menu writes to disk.
                if (haciaMenu == true) { GuardarADisco("DesbloquearSiguienteFaseYGuardar"); }
            }
        }

        /// <summary>
        /// Starts the 0.5 s saving timer that UpdateGame advances, then writes save games,
        /// achievements and scores.
        /// </summary>
        void GuardarADisco(string zona)
        {
            temporizadorGuardado.ActualTime = 0.5f;
            SaveSaveGamesInDisk();
            SaveLogrosInDisk();
            SaveScoresInDisk();
        }

        void DesbloquearAlInicio()
        {
            if (hayQueDesbloquearAlInicio)
            {
                hayQueDesbloquearAlInicio = false;
            }
        }

        #endregion


        #region FADES

        /// <summary>
        /// Passes each screen manager whether its own state is active, so only that screen is
        /// shown. It then fades all menu art in during loading and menuMundo and out in every other
        /// state.
        /// </summary>
        void UpdateFades()
        {
            UpdateCreditosManager(estadoJuegoActual == cEstadoJuego.creditos);
            UpdatePosicionScoresManager(estadoJuegoActual == cEstadoJuego.score);
            UpdateListaDescripcionesLogros(estadoJuegoActual == cEstadoJuego.logros);
            base.UpdateOptionsManager(estadoJuegoActual == cEstadoJuego.opciones);
            if (estadoJuegoActual == cEstadoJuego.loading || estadoJuegoActual == cEstadoJuego.menuMundo)
            {
                for (int i = 0; i < listaFondosMenuBase.Count; i++)
                {
                    listaFondosMenuBase[i].IncrementarFading(1);
                }
                for (int i = 0; i < listaFondosMenuNubes.Count; i++)
                {
                    listaFondosMenuNubes[i].IncrementarFading(1);
                }
                fondoMenuSuperior.IncrementarFading(1);
                if (GameServicesOn)
                {
                    // The purchase button fades in only on the world menu in timed trial mode, and
                    // fades out everywhere else.
                    if (estadoJuegoActual == cEstadoJuego.menuMundo && dBase.GuideIsTrialModeWithTimer)
                    {
                        dBase.Common.botonPurchase.IncrementarFading(1f);
                    }
                    else
                    {
                        dBase.Common.botonPurchase.DecrementarFading(1f);
                    }
                }
                // The level-select back button is faded out in both branches, so it stays hidden.
                botonBackSeleccionNiveles.DecrementarFading(1);
                animacionDistanciaRecorridaMenu.IncrementarFading(1);
                // The menu shows the best distance truncated to a whole number, refreshed every
                // frame.
                textoDistanciaMaximaRecorridaMenu.Texto = ((int)dBaseExtendida.DistanciaMaximaRecorrida).ToString();
                textoDistanciaMaximaRecorridaMenu.IncrementarFading(1);
                for (int i = 0; i < listaMundos.Count; i++)
                {
                    listaMundos[i].IncrementarFading(1);
                }
            }
            else
            {
                botonBackSeleccionNiveles.DecrementarFading(1);
                for (int i = 0; i < listaFondosMenuBase.Count; i++)
                {
                    listaFondosMenuBase[i].DecrementarFading(1);
                }
                for (int i = 0; i < listaFondosMenuNubes.Count; i++)
                {
                    listaFondosMenuNubes[i].DecrementarFading(1);
                }
                fondoMenuSuperior.DecrementarFading(1);
                animacionDistanciaRecorridaMenu.DecrementarFading(1);
                textoDistanciaMaximaRecorridaMenu.DecrementarFading(1);
                if (GameServicesOn)
                {
                    dBase.Common.botonPurchase.DecrementarFading(1f);
                }
                for (int i = 0; i < listaMundos.Count; i++)
                {
                    listaMundos[i].DecrementarFading(1);
                }
            }
        }

        #endregion


        #region GESTION ESTADO PARTIDA MOVIDNO
        void GestionarEstadoPartidaMoviendo()
        {
        }
        #endregion
        #region GESTION ESTADO PARTIDA RESUMEN
        /// <summary>
        /// Summary sub-state. It slides the panel in by the frame's milliseconds until
        /// offsetResumen reaches 0, which takes about 1024 ms from fully out (about 64 frames at 16
        /// ms). It then fills both text boxes and accepts next, back or restart, but only after the
        /// panel has settled and a further minimum time has passed.
        /// </summary>
        void GestionarEstadoPartidaResumen()
        {
            #region TIMERS
            offsetResumen -= dBase.GameTime.ElapsedGameTime.Milliseconds;
            if (offsetResumen <= 0)
            {
                offsetResumen = 0;
            }
            #endregion
            // Only the Spanish branch rebuilds textoResumen. For the other languages it keeps its
            // previous value, which starts out empty.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.español: textoResumen = "Uploaded MB :" + ((int)dBaseExtendida.DistanciaActualRecorrida + dBaseExtendida.ExtraMegas); break;
                case cPrefijo.cTipoIdioma.ingles: break;
                case cPrefijo.cTipoIdioma.alemán: break;
            }
            contenedorTextoResumenA.Texto = GetTextoOnlineHighscores();
            contenedorTextoResumenB.Texto = textoResumen;
            SetTextoAPostearEnTwitter();
            #region GESTION BOTONES
            if (offsetResumen <= 0)
            {
                if (temporizadorMinimoEnResumen.GetZero())
                {
                    // Buttons are ignored while the Twitter manager is active. UpdateGame unblocks
                    // that manager only during the summary.
                    if (TwitterManagerActivado == false)
                    {
                        if (botonSiguienteResumen.GetPressed())
                        {
                            // DesbloquearSiguienteFaseYGuardar acts only when its cooldown allows.
                            // The state is still set below, with the overlay already opaque, so
                            // the first reiniciando frame resets the map at once.
                            DesbloquearSiguienteFaseYGuardar(false);
                            dBase.Input.Reset(0.25f, 0.3f);
                            estadoJuegoActual = cEstadoJuego.jugando;
                            resetearMapaEnEstadoReiniciando = true;
                            estadoPartidaActual = cEstadoPartida.reiniciando;
                            temporizadorReiniciando.ActualTime = 1;
                            fondoIniciando.Fading = 1;
                        }
                        else
                            if (botonBackResumen.GetPressed()
                            ||
                            dBase.Input.BackApretadoEnPhone)
                        {
                            // Saves to disk when the cooldown allows, then overwrites the states
                            // that call sets so the game lands on the world menu with a neutral
                            // match state.
                            DesbloquearSiguienteFaseYGuardar(true);
                            dBase.Input.Reset(0.25f, 0.3f);
                            estadoJuegoActual = cEstadoJuego.menuMundo;
                            estadoPartidaActual = cEstadoPartida.neutro;

                        }
                        else if (botonReiniciarResumen.GetPressed())
                        {
                            DesbloquearSiguienteFaseYGuardar(false);
                            dBase.Input.Reset(0.25f, 0.3f);
                            estadoJuegoActual = cEstadoJuego.jugando;
                            resetearMapaEnEstadoReiniciando = true;
                            estadoPartidaActual = cEstadoPartida.reiniciando;
                            temporizadorReiniciando.ActualTime = 1;
                            fondoIniciando.Fading = 1;
                        }
                    }
                }
                // The minimum-time timer only counts down once the panel has arrived. While the
                // panel is still sliding it is held at 1, so every summary waits at least that
                // long after arrival.
                temporizadorMinimoEnResumen.Update();
            }
            else
            {
                temporizadorMinimoEnResumen.ActualTime = 1;
            }
            #endregion
        }
        #endregion

        #region GESTION ESTADO PARTIDA PRESTART - PARPADEO + ON FINAL AVANZAR A PROTOJUGANDO O MENU
        /// <summary>
        /// Start-of-match GO phase with input blocked. A restart press jumps to reiniciando.
        /// Otherwise the GO graphic fades at step 2 and play begins in parado once it reaches 0.
        /// </summary>
        void GestionarEstadoPartidaEnGo()
        {
            dBaseExtendida.inputBloqueadoPorNoJugando = true;
            if (
                botonRestartPausa.GetPressed()
                )
            {
                temporizadorReiniciando.ActualTime = 1;
                resetearMapaEnEstadoReiniciando = true;
                estadoPartidaActual = cEstadoPartida.reiniciando;
            }
            else
            {
                fondoEnGo.DecrementarFading(2);
                if (fondoEnGo.Fading <= 0)
                {
                    estadoPartidaActual = cEstadoPartida.parado;
                }
            }
        }
        #endregion

        #region GESTION ESTADO PARTIDA PARADO - GESTION BOTONES INICIO PAUSA CON NIVELES...
        /// <summary>
        /// Main play sub-state. When paused it shows the pause menu with the total uploaded, and
        /// back ends the run, restart resets it, and continue unpauses. When not paused it
        /// accumulates play time and ends the run when the logic handler reports the match over.
        /// </summary>
        void GestionarEstadoPartidaParado()
        {
            if (dBaseExtendida.EnPausa == true)
            {
                botonContinuarPausa.IncrementarFading(1);
                botonBackPausa.IncrementarFading(1);
                botonRestartPausa.IncrementarFading(1);
                botonForzarVictoriaPausa.IncrementarFading(1);
                textoPausa.IncrementarFading(1);
                fondoPausa.IncrementarFading(1);
                botonPausa.DecrementarFading(1);
                textoPausa.Texto = ("Total Uploaded MB: " + ((int)dBaseExtendida.DistanciaActualRecorrida + dBaseExtendida.ExtraMegas));
                if (botonBackPausa.GetPressed()
                    ||
                    dBase.Input.BackApretadoEnPhone)
                {
                    // Leaving from pause counts as a finished run, so the distance is still added
                    // and submitted and the summary is shown.
                    NuevoNivelAcabado();
                }
                else
                    if (botonRestartPausa.GetPressed())
                {
                    temporizadorReiniciando.ActualTime = 1;
                    resetearMapaEnEstadoReiniciando = true;
                    estadoPartidaActual = cEstadoPartida.reiniciando;
                }
                else
                    if (botonContinuarPausa.GetPressed())
                {
                    dBaseExtendida.EnPausa = false;
                }
            }
            else
            {
                //Incremento el tiempo actual unicamente si no
                //esta en pausa
                tiempoActual += (dBase.LastMilliseconds) / 1000f;
                #region interaccion y ios
                botonContinuarPausa.DecrementarFading(1);
                botonBackPausa.DecrementarFading(1);
                botonRestartPausa.DecrementarFading(1);
                botonForzarVictoriaPausa.DecrementarFading(1);
                textoPausa.DecrementarFading(1);
                fondoPausa.DecrementarFading(1);
                botonPausa.IncrementarFading(1);
                // The end-of-match check comes before the pause button, so a run that ends on the
                // same frame as a pause press goes straight to the summary.
                if (manejadorLogica.PartidaTerminada == true)
                {
                    NuevoNivelAcabado();
                }
                else
                    if (botonPausa.GetPressed() || dBase.Input.BackApretadoEnPhone == true)
                {
                    // Input.Reset(0.25f, 0.3f) runs before pausing, as on the other screen changes
                    // in this class.
                    dBase.Input.Reset(0.25f, 0.3f); dBaseExtendida.EnPausa = true;
                }
                #endregion
            }
        }
        #endregion

        #region GESTION VISUALIZACION MENU
        /// <summary>
        /// Holds the load overlay fully opaque while temporizadorNadaMasCargar runs, then fades it
        /// at step 2. It then updates every world and reads the remaining menu scroll the worlds
        /// leave in the base.
        /// </summary>
        void GestionarVisualizacionMenuMundo()
        {
            if (temporizadorNadaMasCargar.GetZero() == false)
            {
                fondoIniciandoNadaMasCargar.Fading = 1;
            }
            else
            {
                fondoIniciandoNadaMasCargar.DecrementarFading(2);
            }
            temporizadorNadaMasCargar.Update();
            desplazamientoQueQuedaParaPosicionObjetivoMenu = 0;
            for (int i = 0; i < listaMundos.Count; i++)
            {
                listaMundos[i].Update();
            }
            desplazamientoQueQuedaParaPosicionObjetivoMenu = dBaseExtendida.OffsetRestanteParaObjetivoMenu;
        }
        #endregion

        #region GESTION MANEJO MENU MUNDO
        /// <summary>
        /// Accepts a play press only once the first menu background is fully visible and the load
        /// overlay is gone. The current world must be playable, the menu scroll must have settled
        /// exactly, the press-start overlay must be gone and the profile manager must be inactive.
        /// Worlds 1 to 4 open the achievement, score, credit and option screens, and any other
        /// index starts a match.
        /// </summary>
        void GestionarManejoMenuMundo()
        {
            #region MANEJO CICLO ENTRE MAPAS MUNDO ACTUAL
            if (listaFondosMenuBase[0].Fading >= 1 && fondoIniciandoNadaMasCargar.Fading <= 0)
            {
                bool permitoIrAlJuego = false;
                if (botonPlayInvisible.GetPressed() == true
                    && GetMundoActual().MundoJugable == true)
                {
                    permitoIrAlJuego = true;
                }
                if (permitoIrAlJuego == true)
                {
                    if (desplazamientoQueQuedaParaPosicionObjetivoMenu == 0 && dBase.Common.fondoPressStart.Fading <= 0)
                    {
                        if (botonPlayInvisible.GetPressed() == true && ProfileManagerActivado == false)
                        {
                            if (dBaseExtendida.indiceMundoActual == 1)
                            {
                                estadoJuegoActual = cEstadoJuego.logros;
                            }
                            else
                                if (dBaseExtendida.indiceMundoActual == 2)
                                {
                                    estadoJuegoActual = cEstadoJuego.score;
                                }
                                else
                                    if (dBaseExtendida.indiceMundoActual == 3)
                                    {
                                        estadoJuegoActual = cEstadoJuego.creditos;
                                    }
                                    else if (dBaseExtendida.indiceMundoActual == 4)
                                    {
                                        estadoJuegoActual = cEstadoJuego.opciones;
                                    }
                                    else
                                    {
                                        dBase.Input.Reset(0.25f, 0.3f);
                                        // Passing false puts the match sub-state back to neutro,
                                        // so the new match starts with the overlay fade and the GO
                                        // flow.
                                        ResetMapa(false, "GestionarManejoMenuNiveles");
                                        estadoJuegoActual = cEstadoJuego.jugando;
                                    }
                        }
                    }
                }
            }
            for (int i = 0; i < listaFondosMenuBase.Count; i++)
            {
                listaFondosMenuBase[i].Update(24);
            }
            for (int i = 0; i < listaFondosMenuNubes.Count; i++)
            {
                // Parallax for the six cloud layers, spaced 1024 apart from x = -2048 and moving
                // at half the menu scroll. For example, with a scroll of 400 the third cloud (i =
                // 2) sits at 0 + 200 = 200.
                listaFondosMenuNubes[i].Position2DX = -2048 + 1024 * i + 0.5f * dBaseExtendida.DesplazamientoActualMenu;
            }
            #endregion
        }
        #endregion


        #endregion

        #region GESTION MUSICA
        #region ACTUALIZAR MUSICA EN JUEGO Y EN MENUS
        /// <summary>
        /// Keeps exactly one music track running: the game track during gameplay and the menu track
        /// everywhere else. The IsPlaying checks stop the track restarting every frame. Outside
        /// gameplay the explosion sound is also stopped so it does not carry into the menus.
        /// </summary>
        void ActualizarMusica()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando)
            {
                musicaMenu.Stop();
                if (!musicaJuego.IsPlaying)
                {
                    musicaJuego.Play();
                }
            }
            else
            {
                musicaJuego.Stop();
                if (!musicaMenu.IsPlaying)
                {
                    musicaMenu.Play();
                }
                dBaseExtendida.SonidoExplosion.Stop();
            }
        }
        #endregion
        #endregion

        #region ESCENA
        void UpdateEscena()
        {
        }

        /// <summary>
        /// Resets the logic handler, the play time and the attempt count, hides the pause overlay
        /// at once and shows the pause button. With reiniciando true the sub-state is left as it is
        /// so the restart sequence can finish its fade-out. Otherwise it goes back to neutro.
        /// </summary>
        void ResetMapa(bool reiniciando, string zona)
        {
            manejadorLogica.Reset();
            if (!reiniciando)
            {
                estadoPartidaActual = cEstadoPartida.neutro;
            }
            numIntentosActual = 0;
            tiempoActual = 0;
            botonContinuarPausa.Fading = 0;
            botonBackPausa.Fading = 0;
            botonRestartPausa.Fading = 0;
            botonForzarVictoriaPausa.Fading = 0;
            textoPausa.Fading = 0;
            fondoPausa.Fading = 0;
            botonPausa.Fading = 1;
            dBaseExtendida.EnPausa = false;
        }
        #endregion

        #region CARGA CONTENIDO
        #region CARGA MAPA
        /// <summary>
        /// World order sets the menu indices used by GestionarManejoMenuMundo and GetMundoActual,
        /// so entries 1 to 4 are the ones that open the other screens.
        /// </summary>
        private void LoadMapas()
        {
            listaMundos.Add(new cMundo1(dBaseExtendida));
            listaMundos.Add(new cMundo7(dBaseExtendida));
            listaMundos.Add(new cMundo8(dBaseExtendida));
            listaMundos.Add(new cMundo9(dBaseExtendida));
            listaMundos.Add(new cMundo10(dBaseExtendida));
        }
        #endregion

        #region CARGA ESCENA
        /// <summary>
        /// Creates the logic handler, the summary panel, the pause overlay and the HUD, then sets
        /// up lighting around the player's vehicle. Every field used by the gameplay update and
        /// draw methods is created here.
        /// </summary>
        private void LoadEscena()
        {
            manejadorLogica = new LOGICA_NAMESPACE.cLogica(dBaseExtendida);
            sonidoPantallaAcabada = new cSound(dBase, "sonidoPantallaAcabada", true);
            temporizadorReiniciando = new cTimer(dBase);
            textoPausa = new cTexto2D(dBase);
            textoPausa.Position2D = new Vector2(20, -720);
            textoPausa.Size = 60;
            textoPausa.relativeTo = cRelative.izquierda;
            textoPausa.Fading = 0;
            fondoPausa = new cFondo(dBase, "fondoPausa", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.idiomaYPlataforma);
            fondoPausa.Fading = 0;
            fondoIniciando = new cFondo(dBase, "fondoIniciando", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdioma);
            fondoIniciandoNadaMasCargar = new cFondo(dBase, "fondoIniciando", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdioma);
            // offsetResumen starts at 1024, so the summary panel begins fully off-screen and
            // GestionarEstadoPartidaEnGo-era drawing stays enabled because offset is above 0.
            offsetResumen = 1024;
            fondoResumenNube1 = new cFondo(dBase, "fondoResumenNube1", new Vector2(512, -384 + offsetResumen), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdioma);
            fondoResumenNube2 = new cFondo(dBase, "fondoResumenNube2", new Vector2(512, -384 - offsetResumen), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.ninguno);
            contenedorTextoResumenA = new cTexto2D(dBase);
            contenedorTextoResumenA.Size = 40;
            contenedorTextoResumenA.relativeTo = cRelative.izquierda;
            contenedorTextoResumenA.Position2D = new Vector2(400, -410 + offsetResumen);
            contenedorTextoResumenB = new cTexto2D(dBase);
            contenedorTextoResumenB.Size = 40;
            contenedorTextoResumenB.relativeTo = cRelative.izquierda;
            contenedorTextoResumenB.Position2D = new Vector2(400, -410 + offsetResumen);
            // Summary buttons are 2 * (130, 65) = (260, 130). GestionarResumen later places them
            // at x 262, 512 and 762 as the panel slides.
            botonSiguienteResumen = new cBoton(dBase, "botonSiguienteNivel", new Vector2(282, -690 + offsetResumen), 2 * new Vector2(130, 65), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.X, cPad.A);
            botonBackResumen = new cBoton(dBase, "botonBack", new Vector2(512, -690 + offsetResumen), 2 * new Vector2(130, 65), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.B, cPad.B);
            botonReiniciarResumen = new cBoton(dBase, "botonRestart", new Vector2(742, -690 + offsetResumen), 2 * new Vector2(130, 65), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.Y, cPad.Y);
            fondoEnGo = new cFondo(dBase, "fondoEnGo", new Vector2(512, -384), new Vector2(256, 256), cPrefijo.cTipoPrefijo.ninguno);
            fondoEnGo.Fading = 0;
            botonBackPausa = new cBoton(dBase, "botonBack", new Vector2(512, -365), new Vector2(256, 128), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.B, cPad.Back);
            botonRestartPausa = new cBoton(dBase, "botonRestart", new Vector2(512, -495), new Vector2(256, 128), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.Y, cPad.Y);
            botonContinuarPausa = new cBoton(dBase, "botonContinuar", new Vector2(512, -235), new Vector2(256, 128), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.A, cPad.A);
            botonContinuarPausa.Fading = 0;
            botonForzarVictoriaPausa = new cBoton(dBase, "botonForzarVictoria", new Vector2(1000899, -40), new Vector2(32, 32), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.ninguno, cPad.ninguno);
            botonBackSeleccionNiveles = new cBoton(dBase, "botonBack", new Vector2(812, -700), 2 * new Vector2(130, 65), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.B, cPad.Back);
            botonBackSeleccionNiveles.Fading = 0;
            botonPausa = new cBoton(dBase, "botonPausa", new Vector2(940, -100), new Vector2(70, 35), cPrefijo.cTipoPrefijo.ninguno, cPad.Start, cPad.Back);
            textoInformacionEnJuego = new cTexto2D(dBase);
            textoInformacionEnJuego.Position2D = new Vector2(200, -90);
            textoInformacionEnJuego.relativeTo = cRelative.izquierda;
            textoInformacionEnJuego.Size = 22;
            textoInformacionEnJuego.Fading = 0;
            textoInformacionEnJuego.Texto = "";
            temporizadorMinimoEnResumen = new cTimer(dBase);
            temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar = new cTimer(dBase);
            temporizadorGuardado = new cTimer(dBase);
            temporizadorEntreVibraciones = new cTimer(dBase);
            temporizadorProfileManagerDesactivado = new cTimer(dBase);
            manejadorIluminacion = new cManejadorIluminacion2D(dBaseExtendida);
            dBaseExtendida.ManejadorIluminacion2D.Reset();
            // The last random factor is 22 * (0.5 + 0.5 * r) with r in [0, 1), so it falls in [11,
            // 22).
            dBaseExtendida.ActivarLuz(dBaseExtendida.Personaje.VehiculoActual, 420 * Vector2.One, 420 * Vector2.One, Vector2.Zero, Color.White, "2", 0.7f, 1, 999999, 22 * (0.5f + 0.5f * (float)dBaseExtendida.Random.NextDouble()), false);
            dBaseExtendida.Planeta.ActivarLuces();
        }
        #endregion

        #region CARGA MENU
        /// <summary>
        /// Builds six layers each of animated base and cloud backgrounds. Their horizontal
        /// placement comes later from GestionarManejoMenuMundo. DrawMenu and
        /// GestionarManejoMenuMundo both read listaFondosMenuBase[0], so the list must not be
        /// empty.
        /// </summary>
        private void LoadMenu()
        {
            for (int i = 0; i < 6; i++)
            {
                listaFondosMenuBase.Add(new cFondoAnimado(dBase, "fondoMenuBase", new Vector2(512, -384), new Vector2(1024, 768), 1, cPrefijo.cTipoPrefijo.ninguno, true));
                listaFondosMenuNubes.Add(new cFondo(dBase, "fondoMenuNubes", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.ninguno));
            }
            fondoMenuSuperior = new cFondo(dBase, "fondoMenuSuperior", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.ninguno);
            botonPlayInvisible = new cBoton(dBase, "botonPlayInvisible", cFondo.POSICIONATOMARPORCULO2D, new Vector2(360, 240), cPrefijo.cTipoPrefijo.idiomaYPlataforma, cPad.A, cPad.Start);
            botonPlayInvisible.Fading = 0;
            sonidoSeleccion = new cSound(dBase, "sonidoSeleccion", false);
            temporizadorEntreCambioDeMapa = new cTimer(dBase);
            temporizadorNadaMasCargar = new cTimer(dBase);
            animacionDistanciaRecorridaMenu = new cFondoAnimado(dBase, "numKilometrosMaximosRecorridosMenu", new Vector2(99750, -720), 90 * Vector2.One, 9, cPrefijo.cTipoPrefijo.ninguno, true);
            textoDistanciaMaximaRecorridaMenu = new cTexto2D(dBase);
            textoDistanciaMaximaRecorridaMenu.Size = 70;
            textoDistanciaMaximaRecorridaMenu.relativeTo = cRelative.izquierda;
            textoDistanciaMaximaRecorridaMenu.Position2D = new Vector2(99800, -720);
        }
        #endregion

        #region LOGROS
        public override void DefineLogrosInManager()
        {
            AddLogro(new cLogro1(dBaseExtendida));
            AddLogro(new cLogro2(dBaseExtendida));
            AddLogro(new cLogro3(dBaseExtendida));
            AddLogro(new cLogro4(dBaseExtendida));
            AddLogro(new cLogro5(dBaseExtendida));
            AddLogro(new cLogro6(dBaseExtendida));
            AddLogro(new cLogro7(dBaseExtendida));
            AddLogro(new cLogro8(dBaseExtendida));
            AddLogro(new cLogro9(dBaseExtendida));
            AddLogro(new cLogro10(dBaseExtendida));
            AddLogro(new cLogro11(dBaseExtendida));
            AddLogro(new cLogro12(dBaseExtendida));
            AddLogro(new cLogro13(dBaseExtendida));
            AddLogro(new cLogro14(dBaseExtendida));
            AddLogro(new cLogro15(dBaseExtendida));
            AddLogro(new cLogro16(dBaseExtendida));
            AddLogro(new cLogro17(dBaseExtendida));
            AddLogro(new cLogro18(dBaseExtendida));
            AddLogro(new cLogro19(dBaseExtendida));
            AddLogro(new cLogro20(dBaseExtendida));
            AddLogro(new cLogro21(dBaseExtendida));
            AddLogro(new cLogro22(dBaseExtendida));
            AddLogro(new cLogro23(dBaseExtendida));
            AddLogro(new cLogro24(dBaseExtendida));
            AddLogro(new cLogro25(dBaseExtendida));
            AddLogro(new cLogro26(dBaseExtendida));
            AddLogro(new cLogro27(dBaseExtendida));
            AddLogro(new cLogro28(dBaseExtendida));
            AddLogro(new cLogro29(dBaseExtendida));
            AddLogro(new cLogro30(dBaseExtendida));
            AddLogro(new cLogro31(dBaseExtendida));
        }
        #endregion
        #region CARGA SCORES
        /// <summary>
        /// Seeds ten default entries, each passed position 0, together with the sync manager.
        /// </summary>
        public override void DefineDefaultOnlineHighscores()
        {
            int position = 0;
            SpynDoctor.TopScoreEntry tse1 = new SpynDoctor.TopScoreEntry("NubeVeloz", 3700);
            mScores.addEntry(position, tse1, mSyncManager);
            SpynDoctor.TopScoreEntry tse2 = new SpynDoctor.TopScoreEntry("ByteRunner", 3454);
            mScores.addEntry(position, tse2, mSyncManager);
            SpynDoctor.TopScoreEntry tse3 = new SpynDoctor.TopScoreEntry("CargaMaxima", 3213);
            mScores.addEntry(position, tse3, mSyncManager);
            SpynDoctor.TopScoreEntry tse4 = new SpynDoctor.TopScoreEntry("SkyPacket", 2454);
            mScores.addEntry(position, tse4, mSyncManager);
            SpynDoctor.TopScoreEntry tse5 = new SpynDoctor.TopScoreEntry("DataDrifter", 1890);
            mScores.addEntry(position, tse5, mSyncManager);
            SpynDoctor.TopScoreEntry tse6 = new SpynDoctor.TopScoreEntry("MegabitKid", 1456);
            mScores.addEntry(position, tse6, mSyncManager);
            SpynDoctor.TopScoreEntry tse7 = new SpynDoctor.TopScoreEntry("UploadFox", 1345);
            mScores.addEntry(position, tse7, mSyncManager);
            SpynDoctor.TopScoreEntry tse8 = new SpynDoctor.TopScoreEntry("ServerOwl", 543);
            mScores.addEntry(position, tse8, mSyncManager);
            SpynDoctor.TopScoreEntry tse9 = new SpynDoctor.TopScoreEntry("PixelCloud", 333);
            mScores.addEntry(position, tse9, mSyncManager);
            SpynDoctor.TopScoreEntry tse10 = new SpynDoctor.TopScoreEntry("Kilobyte", 320);
            mScores.addEntry(position, tse10, mSyncManager);
        }
        #endregion

        #region AL VOLVER A MENU
        /// <summary>
        /// Returns to the world menu after resetting input, leaving the match sub-state as it is.
        /// </summary>
        public override void VolverAMenuMundo()
        {
            dBase.Input.Reset(0.25f, 0.3f);
            estadoJuegoActual = cEstadoJuego.menuMundo;
        }

        #endregion

        #region JUSTO ANTES CARGA
        public override void JustoAntesDeCarga()
        {
            musicaMenu.Play();
        }
        #endregion
        #region PARALELO A INTRO
        /// <summary>
        /// From the moment the intro timer reports zero, Play is called on the menu track on every
        /// call. The timer is updated afterwards.
        /// </summary>
        public override void EjecutarEnParaleloALaIntro()
        {
            if (temporizadorAntesDeEjecutarMusicaMenuEnIntro.GetZero() == true) musicaMenu.Play();
            temporizadorAntesDeEjecutarMusicaMenuEnIntro.Update();


        }
        #endregion

        #region LOAD GAME
        /// <summary>
        /// The order matters: worlds and menu art first, then the scene with the logic handler and
        /// lighting, then achievements. Update and draw dereference all of these fields.
        /// </summary>
        public override void LoadGame()
        {
            LoadMapas();
            LoadMenu();
            LoadEscena();
            DefineLogrosInManager();
        }
        #endregion

        #endregion

        #region UPDATE GAME
        /// <summary>
        /// Per-frame entry point. The profile manager is always blocked, and the Twitter manager is
        /// unblocked only on the gameplay summary. While the system guide is visible all game logic
        /// is skipped, but the save, vibration and profile timers still advance.
        /// </summary>
        public override void UpdateGame()
        {
            BloquearProfileManager(true);
            BloquearTwitterManager(!(estadoJuegoActual == cEstadoJuego.jugando && estadoPartidaActual == cEstadoPartida.resumen));
            if (!dBase.GuideVisible)
            {
                // The logic handler is updated every frame but is told whether gameplay is active.
                manejadorLogica.Update(estadoJuegoActual == cEstadoJuego.jugando);
                UpdateEstados();
                UpdateFades();
                UpdateEscena();
                GestionarResumen();
            }

            temporizadorGuardado.Update();
            temporizadorEntreVibraciones.Update();
            temporizadorProfileManagerDesactivado.Update();
        }
        #endregion
        #region TWITTER
        
        public override void SetTextoAPostearEnTwitter()
        {
        }
        #endregion
        #region DRAW GAME
        public override void DrawGame_BeforeMainClear()
        {
            manejadorIluminacion.Generate();
        }

        public override void DrawGame_3DBeforeMotionBlur()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando)
            {
                // Gameplay is drawn only while offsetResumen is above 0. Once the summary panel
                // has fully slid in it covers the scene, so drawing stops. The same check is used
                // in the other draw stages.
                if (offsetResumen > 0)
                {
                    manejadorLogica.DrawBeforeMotionBlur();
                }
            }
        }

        public override void DrawGame_3DWithMotionBlur()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando)
            {
                if (offsetResumen > 0)
                {
                    manejadorLogica.DrawWithMotionBlur();
                }
            }
        }
        public override void DrawGame_3DAfterMotionBlur()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando)
            {
                if (offsetResumen > 0)
                {
                    manejadorLogica.DrawAfterMotionBlur();
                }
            }
        }
        /// <summary>
        /// Draw order sets layering. The HUD comes first, then the pause overlay and its buttons,
        /// then the GO graphic and the start overlay on top. After that come the menu, the summary
        /// above everything from gameplay, and the shared demo and gamepad overlays last.
        /// </summary>
        public override void DrawGame_2D()
        {
            #region DIBUJOS EN ESTADO JUGANDO

            if (estadoJuegoActual == cEstadoJuego.jugando)
            {
                if (offsetResumen > 0)
                {
                    botonPausa.Draw();
                    textoInformacionEnJuego.Draw();
                    dBaseExtendida.FondoLimitacionTrialMode.Draw();
                    //DRAWBOTONESENPARTIDA
                    fondoPausa.Draw();
                    textoPausa.Draw();
                    botonContinuarPausa.Draw();
                    botonBackPausa.Draw();
                    botonRestartPausa.Draw();
                    botonForzarVictoriaPausa.Draw();
                    fondoEnGo.Draw();
                    fondoIniciando.Draw();
                }
            }

            #endregion
            DrawMenu();
            DrawResumen();
            if (this.GameServicesOn)
            {
                dBase.Common.fondoLockedInDemo.Draw();
            }
            dBase.Common.fondoInsertarGamepad.Draw();
        }
        #endregion


        #region SAVE GAME SAVE READ RESET
        /// <summary>
        /// Clears both saved values in memory only. DeleteSaveGameAllData clears them and also
        /// writes the result to disk.
        /// </summary>
        public override void ResetAllSaveGameData()
        {
            dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio = 0;
            dBaseExtendida.DistanciaMaximaRecorrida = 0;
        }

        /// <summary>
        /// Reads two Int32 values in the same order WriteSaveGameData writes them. Changing either
        /// method alone breaks existing saves.
        /// </summary>
        public override void ReadSaveGameData(System.IO.BinaryReader reader)
        {
            dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio = reader.ReadInt32();
            dBaseExtendida.DistanciaMaximaRecorrida = reader.ReadInt32();
        }

        public override void WriteSaveGameData(System.IO.BinaryWriter writer)
        {
            writer.Write(dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio);
            // The best distance is truncated to an int when saved, so any fraction is lost across
            // a reload.
            writer.Write((int)dBaseExtendida.DistanciaMaximaRecorrida);
        }

        public override void DeleteSaveGameAllData()
        {
            dBaseExtendida.NumKilometrosRecorridosDesdeElPrincipio = 0;
            dBaseExtendida.DistanciaMaximaRecorrida = 0;
            SaveSaveGamesInDisk();
        }
        #endregion

        #region DRAW RESUMEN - NUBE + botones
        /// <summary>
        /// Drawn only in the summary sub-state. The second cloud goes behind the first, and the
        /// texts and buttons sit above both.
        /// </summary>
        void DrawResumen()
        {
            if (estadoPartidaActual == cEstadoPartida.resumen)
            {
                fondoResumenNube2.Draw();
                fondoResumenNube1.Draw();
                contenedorTextoResumenA.Draw();
                contenedorTextoResumenB.Draw();
                botonSiguienteResumen.Draw();
                botonBackResumen.Draw();
                botonReiniciarResumen.Draw();
                DrawTwitterManager();
            }
        }
        #endregion

        #region DRAW MENU

        /// <summary>
        /// The whole menu is skipped once the first base background has fully faded out. Drawing
        /// goes back to front, ending with the load overlay so it covers everything while the menu
        /// starts.
        /// </summary>
        void DrawMenu()
        {
            if (listaFondosMenuBase[0].Fading > 0)
            {
                for (int i = 0; i < listaFondosMenuBase.Count; i++)
                {
                    listaFondosMenuBase[i].Draw();
                }

                botonPlayInvisible.Draw();
                if (GameServicesOn)
                {
                    // The purchase button is moved to its menu position just before drawing. Its
                    // position is shared through Common.
                    dBaseExtendida.Common.botonPurchase.Position2D = new Vector2(240, -700);
                    dBase.Common.botonPurchase.Draw();
                }
                for (int i = 0; i < listaMundos.Count; i++)
                {
                    listaMundos[i].DrawFondoEscenario();
                }
                for (int i = 0; i < listaFondosMenuNubes.Count; i++)
                {
                    listaFondosMenuNubes[i].Draw();
                }
                botonBackSeleccionNiveles.Draw();
                animacionDistanciaRecorridaMenu.Draw();
                textoDistanciaMaximaRecorridaMenu.Draw();
                fondoMenuSuperior.Draw();
                if (GameServicesOn)
                {
                    dBase.Common.botonPurchase.Draw();
                }
                if (GameServicesOn)
                {
                    dBase.Common.fondoEresUnGuest.Draw();
                }
                fondoIniciandoNadaMasCargar.Draw();
            }
        }
        #endregion

        #region ENUMERADOS
        /// <summary>
        /// Outer game states. estadoJuegoActual has no initializer, so it starts at loading (0).
        /// </summary>
        private enum cEstadoJuego
        {
            loading = 0,
            menuMundo = 1,
            score = 2,
            creditos = 3,
            logros = 4,
            opciones = 5,
            jugando = 6,
        }

        /// <summary>
        /// Match sub-states used only while estadoJuegoActual is jugando. Each value has its own
        /// handler in GestionarEstadoJugando.
        /// </summary>
        private enum cEstadoPartida
        {
            neutro = 0,
            enGo = 1,
            parado = 2,
            reiniciando = 3,
            resumen = 4,
        }
        #endregion
    }
}
