/*
 * Hosts the game in the XNA Game loop and hands every frame to a MegaUPGame instance. The
 * constructor creates the graphics manager, and Initialize fixes the back buffer and adds the
 * gamer services component. LoadContent then builds MegaUPGame with that manager, so Update, Draw
 * and OnExiting depend on LoadContent having run.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SistemaFenlerexNamespace;

namespace MainNamespace
{
    public class MainGame : Microsoft.Xna.Framework.Game
    {
        MegaUPGame MegaUPGame;
        GraphicsDeviceManager graphics;

        // called when the game loads its content.
        protected override void LoadContent()
        {
            // Built here, so the graphics device configured in Initialize already exists when
            // MegaUPGame receives the manager.
            MegaUPGame = new MegaUPGame(this, graphics);
        }

        // unloads game content
        protected override void UnloadContent()
        {
        }
        // updates the game and allows the screens to update themselves
        protected override void Update(GameTime gameTime)
        {
            MegaUPGame.UpdateGlobal(gameTime);
            base.Update(gameTime);
        }
        // draws the game
        protected override void Draw(GameTime gameTime)
        {
            MegaUPGame.DrawGlobal();
            base.Draw(gameTime);
        }

        // called when the game has determined that it should exit
        protected override void OnExiting(object sender, EventArgs args)
        {
            // Lets MegaUPGame finish its own shutdown before XNA's exit handling runs.
            MegaUPGame.EndGame();
            base.OnExiting(sender, args);
        }

        public MainGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        // allows the game to perform any initialization it needs to before starting to run
        protected override void Initialize()
        {
            CargarResoluciones();
            // Both calls run before base.Initialize, which initializes the registered components
            // and then calls LoadContent.
            CargarGameServices();
            base.Initialize();
        }

        private void CargarGameServices()
        {
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
        }

        private void CargarResoluciones()
        {
            graphics.SynchronizeWithVerticalRetrace = true;
            graphics.PreferMultiSampling = true;


            // Hard-coded to 2, so the 1280x720 case is used; a value outside 0 to 3 would leave
            // the default back buffer size.
            int RES = 2; //0: 320x160, 1: 640x400; 2:1280x720; 3:1920x1080
            switch (RES)
            {
                case 0:
                    graphics.PreferredBackBufferWidth = 320;
                    graphics.PreferredBackBufferHeight = 160;
                    break;
                case 1:
                    graphics.PreferredBackBufferWidth = 640;
                    graphics.PreferredBackBufferHeight = 400;
                    break;
                case 2:
                    graphics.PreferredBackBufferWidth = 1280;
                    graphics.PreferredBackBufferHeight = 720;
                    break;
                case 3:
                    graphics.PreferredBackBufferWidth = 1920;
                    graphics.PreferredBackBufferHeight = 1080;
                    break;
            }

            // The fullscreen, vsync and multisampling preferences take effect only once
            // ApplyChanges is called.
            graphics.IsFullScreen = true;

            graphics.ApplyChanges();
        }
    }
}
