/*
 * A 2D light sprite that follows a 3D plane and multiplies its texture onto the scene, paired with
 * a coloured glow sprite (fondoColor). Activar sets up looping intensity and scale splines, the
 * colour, the texture variant and the offset. Each Update then copies the plane's position and
 * rotation, samples the splines, pushes the results to fondoColor and advances the splines.
 * Generate draws the light itself in world space. The two Draw methods emit fondoColor in either
 * the back pass or the front pass, depending on Detras. Update needs Activar to have run first,
 * because PlanoAsociado is only set there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SistemaFenlerexNamespace;

namespace SistemaFenlerexNamespace
{
    public class cLight2D:cFondo
    {
        cBaseExtendida dBaseExtendida;

        /// <summary>
        /// Converts sprite pixels to world units in Generate: 1000 px becomes 0.5 units.
        /// </summary>
        float scaleFixer = 0.0005f;

        Vector3 mainPosition = Vector3.Zero;
        /// <summary>
        /// Shared by all lights. Its null check in the constructor marks the first instance, which
        /// also configures the shared blend state.
        /// </summary>
        static BasicEffect basicEffect = null;
        /// <summary>
        /// Shared by every instance and set by the first light only: a blend state cannot change
        /// once something has been drawn with it.
        /// </summary>
        static BlendState blendState= new BlendState();

        cFondoConCustomDraw2DParaLucesDeColores fondoColor;

        public const float INFINITE_TIME_VARIATION = 999999;
        cObjeto3D PlanoAsociado;
        cSpline splineIntensidad;
        float intensityA = 1f;
        float intensityB = 1f;
        float intensidadActual;
        float timeVariation = 1f;

        cSpline splineScala;
        Vector2 scalaActual = Vector2.One;

        float speed = 1f;

        bool Detras = true;

        public cLight2D(cBaseExtendida dBaseExtendida, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo)
            :base(dBaseExtendida,textureName,Vector2.Zero,sca,tipoPrefijo)
        {
            this.dBaseExtendida = dBaseExtendida;

            fixedResolution = false;

            if (basicEffect == null)
            {
                // With a Zero source factor and a SourceColor destination factor, the result is
                // destination × source colour, a multiply. A white texel leaves the scene
                // unchanged, and a 0.5 grey texel halves it.
                blendState.AlphaSourceBlend = Blend.Zero;
                blendState.ColorSourceBlend = blendState.AlphaSourceBlend;
                blendState.AlphaDestinationBlend =Blend.SourceColor;
                blendState.ColorDestinationBlend = blendState.AlphaDestinationBlend;
                basicEffect= new BasicEffect(dBase.Game.GraphicsDevice);
                basicEffect.TextureEnabled = true;
                basicEffect.VertexColorEnabled = false;
            }

            fondoColor = new cFondoConCustomDraw2DParaLucesDeColores(dBaseExtendida, "luzColorManual_1", Vector2.Zero, Scale2D,cPrefijo.cTipoPrefijo.VISIBLE_MODO_3D);
            fondoColor.DiffuseColor = Color.Yellow.ToVector3();
            fondoColor.Fading = 0.5f;

           
            // Both splines start flat at 1, so a light that has not been activated has intensity
            // and scale 1.
            splineIntensidad = new cSpline(dBase);
            splineIntensidad.AddPoint2D(Vector2.One, false);
            splineIntensidad.AddPoint2D(Vector2.One, true);

            splineScala = new cSpline(dBase);
            splineScala.AddPoint2D(Vector2.One, false);
            splineScala.AddPoint2D(Vector2.One, true);

        }

        /// <summary>
        /// Each spline is rebuilt as B, A, A, B (the last point flagged), restarted, and advanced
        /// once by 100 × speed. Scale2D is then set straight from the scale spline, so a draw
        /// before the first Update already has a size. The texture names come from tipo: "3"
        /// selects luz_3 and luzColorManual_3.
        /// </summary>
        public void Activar(cObjeto3D plano3DAsociado, Vector2 sca1, Vector2 sca2, Vector2 offset, string tipo, Color diffuseColor, float intensityA, float intensityB, float timeVariation, float speed,bool detras)
        {
            this.intensityA = intensityA;
            this.intensityB = intensityB;
            this.timeVariation = timeVariation;
            this.speed = speed;
            this.Detras = detras;

            splineIntensidad.Clear();
  
            splineIntensidad.AddPoint2D(intensityB * Vector2.One, false);
            splineIntensidad.AddPoint2D(intensityA * Vector2.One, false);
            splineIntensidad.AddPoint2D(intensityA * Vector2.One, false);
            splineIntensidad.AddPoint2D(intensityB * Vector2.One, true);

            splineIntensidad.Restart();
            splineIntensidad.Update(100f*speed);

            splineScala.Clear();

            splineScala.AddPoint2D(sca2 * Vector2.One, false);
            splineScala.AddPoint2D(sca1 * Vector2.One, false);
            splineScala.AddPoint2D(sca1 * Vector2.One, false);
            splineScala.AddPoint2D(sca2 * Vector2.One, true);

            splineScala.Restart();
            splineScala.Update(100f * speed);

            DiffuseColor = diffuseColor.ToVector3();

            PlanoAsociado = plano3DAsociado;

            Position2D = offset;
            this.Scale2D=splineScala.GetActualPoint2D();
            fondoColor.Scale2D = splineScala.GetActualPoint2D();

            TextureName = "luz_" + tipo;

            fondoColor.TextureName = "luzColorManual_" + tipo;
            fondoColor.DiffuseColor = diffuseColor.ToVector3();
           
        }

        public Vector3 MainPosition
        { get { return mainPosition; } set { mainPosition = value; } }

        /// <summary>
        /// Restores flat splines and puts the glow back in the back pass. The plane, colour,
        /// textures and offset set by Activar are left as they are.
        /// </summary>
        public void Reset()
        {
            splineIntensidad.Clear();

            splineIntensidad.AddPoint2D(Vector2.One, false);
            splineIntensidad.AddPoint2D(Vector2.One, true);
            splineIntensidad.Restart();

            splineScala.Clear();

            splineScala.AddPoint2D(Vector2.One, false);
            splineScala.AddPoint2D(Vector2.One, true);
            splineScala.Restart();

            this.Detras = true;
        }

        /// <summary>
        /// Draws only when dibujarEsteFrame is set, using camera 0. The world matrix scales pixels
        /// by scaleFixer and flips Y with an extra 1.33 factor, so 1000 px gives 0.5 units across
        /// and 0.665 units down. It then translates to the plane's world position.
        /// </summary>
        public  void Generate()
        {
            if (dibujarEsteFrame)
            {
                basicEffect.World = Matrix.CreateScale(scaleFixer, scaleFixer* -1.33f, scaleFixer*1f) * Matrix.CreateTranslation(mainPosition);
                basicEffect.View = dBase.GetActiveCameraByIndex(0).ViewMatrix;
                basicEffect.Projection = dBase.GetActiveCameraByIndex(0).ProjectionMatrix;

                basicEffect.DiffuseColor = Vector3.One;

                basicEffect.Alpha = 1;

                dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, blendState, null, null, null, basicEffect);

                    if (Mirror)
                    {
                        dBase.SpriteBatch.Draw(
                            texture, destinationRect, null, color, Rotation2D,
                        origin, SpriteEffects.FlipHorizontally, 0);

                    }
                    else
                    {
                        dBase.SpriteBatch.Draw(
                            texture, destinationRect, null, color, Rotation2D,
                        origin, SpriteEffects.None, 0);

                    }

                dBase.SpriteBatch.End();
            }

        }

        /// <summary>
        /// Scale = spline point × the plane's LuzMaxima ÷ RelacionResBase. The glow's fading is 1 −
        /// GlobalIlumination2D, so it is strongest when global light is 0, and it is capped by the
        /// current intensity. The splines advance after being sampled, so each frame shows the
        /// previous step's values.
        /// </summary>
        public virtual void Update()
        {
            mainPosition = PlanoAsociado.WorldPosition;
            Rotation2D = -PlanoAsociado.PlaneRotation;

            intensidadActual=splineIntensidad.GetActualPoint().X;

            fondoColor.MaxFading = intensidadActual;
            scalaActual = splineScala.GetActualPoint2D()*PlanoAsociado.LuzMaxima;
            
            Scale2D= scalaActual/cBase.RelacionResBase;
            fondoColor.ScaleFixer = scaleFixer;
            fondoColor.Fading = 1f-dBaseExtendida.GlobalIlumination2D;
            fondoColor.DiffuseColor = DiffuseColor;
            fondoColor.Scale2D = Scale2D;
            fondoColor.MainPosition = mainPosition;
            fondoColor.Rotation2D = Rotation2D;
            splineScala.Update(speed);
            splineIntensidad.Update(speed);
           
        }

        /// <summary>
        /// Exactly one of the two pass methods draws fondoColor on a given frame, chosen by Detras,
        /// and neither draws when dibujarEsteFrame is false.
        /// </summary>
        public void DrawfondoColorDetrasDeTodo()
        {
            if (dibujarEsteFrame && Detras)
            {
                fondoColor.Draw();
            }
        }

        public void DrawfondoColorDelanteDeTodo()
        {
            if (dibujarEsteFrame && !Detras)
            {
                fondoColor.Draw();
            }
        }

    }

}
