/*
 * Draws a background sprite through SpriteBatch using a shared BasicEffect, so the 2D quad is
 * placed in 3D space. It uses camera 0's view and projection, a world matrix built from ScaleFixer
 * and MainPosition, and the base DiffuseColor and Fading for tint and transparency. Each Draw sets
 * every effect parameter and wraps one sprite in its own Begin/End.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using SistemaFenlerexNamespace;
    /// <summary>
    ///
    ///Ejemplo para la customisación de cambio de color RGB
    /// </summary>
    public class cFondoConCustomDraw2DParaLucesDeColores : cFondo
    {
        /// <summary>
        /// Static and shared by every instance: the first constructor creates it, and each Draw
        /// overwrites its matrices, colour and alpha before use.
        /// </summary>
        private static BasicEffect basicEffect;
        private Vector3 mainPosition = Vector3.Zero;
   


        /// <summary>
        /// Must be set before Draw; at its default of 0 the world scale collapses the sprite to
        /// nothing.
        /// </summary>
        public float ScaleFixer;

        /// <summary>
        /// The pos argument is not used; the base gets Vector2.Zero, and placement comes from
        /// MainPosition instead.
        /// </summary>
        public cFondoConCustomDraw2DParaLucesDeColores(cBase dBase, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo) : base(dBase,textureName, Vector2.Zero, sca, tipoPrefijo)
        {
            

            if (cFondoConCustomDraw2DParaLucesDeColores.basicEffect == null)
            {
                cFondoConCustomDraw2DParaLucesDeColores.basicEffect =  new BasicEffect(dBase.Game.GraphicsDevice);

                cFondoConCustomDraw2DParaLucesDeColores.basicEffect.TextureEnabled = true;
                cFondoConCustomDraw2DParaLucesDeColores.basicEffect.VertexColorEnabled = false;
                
            }
        }

        public Vector3 MainPosition
        {
            get { return this.mainPosition; }
            set { this.mainPosition = value; }
        }



        public override void Draw()
        {
            if(!dibujarEsteFrame) {
                return;
            }


            // A negative Y scale flips the sprite vertically, and the 1.33 factor stretches it;
            // ScaleFixer 0.01 gives Y scale -0.0133.
            basicEffect.World = Matrix.CreateScale(this.ScaleFixer, this.ScaleFixer * -1.33f, this.ScaleFixer) * Matrix.CreateTranslation(mainPosition);
                
             basicEffect.View =
                 this.dBase.GetActiveCameraByIndex(0).ViewMatrix;


            basicEffect.Projection =
               this.dBase.GetActiveCameraByIndex(0).ProjectionMatrix;

            basicEffect.DiffuseColor = this.DiffuseColor;
            basicEffect.Alpha = this.Fading;

            // Immediate mode applies the effect settings just set to this single draw.
            this.dBase.SpriteBatch.Begin(

            SpriteSortMode.Immediate,
                    BlendState.NonPremultiplied,
                    null,
                    null,
                    null,
                    basicEffect
            );

            // Mirror selects a horizontal flip; every other argument is the same in both branches.
            if (this.Mirror)
            {
                this.dBase.SpriteBatch.Draw(this.texture, destinationRect, null, this.color, this.Rotation2D, this.origin, SpriteEffects.FlipHorizontally, 0f);
            }
            else
            {
                this.dBase.SpriteBatch.Draw(this.texture, destinationRect, null, this.color, this.Rotation2D, this.origin, SpriteEffects.None, 0f);
            }

            this.dBase.SpriteBatch.End();
            
         
        }

    }
}
