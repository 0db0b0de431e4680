/*
 * A wall obstacle that scrolls left at the world's speed and draws a main mesh plus a separate
 * shadow mesh. On each Update it checks whether the van is level with it horizontally. The first
 * time that happens it spawns an explosion and sets a flag, and from then on it advances a retreat
 * spline that lifts and pushes both meshes away. After that it holds Z at 0, rebuilds both world
 * matrices and kills the character if the wall is close enough. Reset clears the lights, spline
 * and flag, and ActivarNuevo places both meshes at a spawn position.
 */
namespace LOGICA_NAMESPACE
{
    using System;
    using SistemaFenlerexNamespace;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class cMuro : cObstaculoGenerico
    {
        /// <summary>
        /// Main mesh: it is drawn in SubDraw and its position drives both the van check and the
        /// character check.
        /// </summary>
        private cObjeto3D muroObstaculo;
        private cObjeto3D muroObstaculoSombra;

        /// <summary>
        /// Path from the origin to (0,800,1000). Its current point is scaled by 0.001 before being
        /// added to the translation, so at the end both meshes sit 0.8 higher and 1 further along
        /// Z.
        /// </summary>
        private cSpline splineRetirada;

        // distancia para colision
        private float DistanciaParaColision = 0.013f;

        /// <summary>
        /// Starts at 0.1, but ActivarNuevo sets it to 0.01 and nothing here restores it, so every
        /// wall that has been activated is drawn at Y 0.01.
        /// </summary>
        private float OffsetY = 0.1f;

        public cMuro(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            // AutoLocalWorld is turned off because CalculateLocalWorld builds this matrix itself
            // every frame; the shadow mesh below is set up the same way so the two stay aligned.
            this.muroObstaculo = new cObjeto3D(dBaseExtendida, "Mallas/muro", cObjeto3D.cTipoRender.Animable, cObjeto3D.cTipoPhy.Colisionable);
            this.muroObstaculo.LightEnabled = false;
            this.muroObstaculo.Scale = 0.018f * Vector3.One;
            this.muroObstaculo.AutoLocalWorld = false;

            this.muroObstaculoSombra = new cObjeto3D(dBaseExtendida, "Mallas/muroSombra", cObjeto3D.cTipoRender.Animable, cObjeto3D.cTipoPhy.Colisionable);
            this.muroObstaculoSombra.LightEnabled = false;
            this.muroObstaculoSombra.Scale = 0.018f * Vector3.One;
            this.muroObstaculoSombra.AutoLocalWorld = false;

            this.splineRetirada = new cSpline(dBaseExtendida);
            this.splineRetirada.AddPoint(new Vector3(0,0,0),false);
            this.splineRetirada.AddPoint(new Vector3(0,800f,1000f),true);
        }

        public override void ActivarLuces()
        {
            


            // The last numeric argument is randomised per call: 22*(0.5+0.5*r), with r in [0,1),
            // gives a value in [11,22).
            this.dBaseExtendida.ActivarLuz(this.muroObstaculo,  240f*Vector2.One, 
            200f * Vector2.One,
             0 * Vector2.UnitY, 
            Color.LightBlue, "2"
            , 0.6f
            , 1f, 999999f, 22f*(0.5f+0.5f*((float)dBaseExtendida.Random.NextDouble())), true);

            
        }


        /// <summary>
        /// Restarting the spline puts the wall back at its non-retreated offset, and clearing the
        /// flag lets the explosion fire again.
        /// </summary>
        public override void Reset()
        {
            this.muroObstaculo.LuzMaxima = 0f;
            this.muroObstaculoSombra.LuzMaxima = 0f;


            this.splineRetirada.Restart();

            this.follarlo = false;
        }

        private void CalculateLocalWorld()
        {
            // Moves left by speed times elapsed milliseconds, so a speed of 0.0001 over a 16 ms
            // frame moves it 0.0016.
            muroObstaculo.PositionX -= (dBaseExtendida.VelocidadDesplazamiento +
             0) * dBaseExtendida.LastMilliseconds;
            muroObstaculo.PositionY = OffsetY;
            // The zero-degree rotation is an identity. The translation adds the spline offset to
            // the position, so retreat changes only the drawn matrix and not Position.
            muroObstaculo.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(0)) * 
            Matrix.CreateScale(1*muroObstaculo.Scale)
            * Matrix.CreateTranslation(muroObstaculo.Position + 0.001f * this.splineRetirada.GetActualPoint());
        
            muroObstaculoSombra.PositionX -= (dBaseExtendida.VelocidadDesplazamiento + 0) * dBaseExtendida.LastMilliseconds;
            muroObstaculoSombra.PositionY = OffsetY;
            muroObstaculoSombra.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(0)) * 
            Matrix.CreateScale(1*muroObstaculoSombra.Scale) *
            Matrix.CreateTranslation(muroObstaculoSombra.Position + 0.001f * this.splineRetirada.GetActualPoint());
        }

        /// <summary>
        /// Set the first frame the van comes level with the wall; it limits the explosion to one
        /// and starts the retreat.
        /// </summary>
        bool follarlo=false;

        

        public override void ComprobarObstaculoSobrePersonaje(bool jugando)
        {
            // Compares world positions against 0.013 world units; closer than that kills the
            // character.
            if (Vector3.Distance(dBaseExtendida.Personaje.WorldPosition,this.muroObstaculo.WorldPosition)<DistanciaParaColision)
            {
                dBaseExtendida.Personaje.Matar(jugando);
            }
           
            
        }

        public override void ComprobarMovimiento()
        {
            // Z is held at 0 every frame, so any depth shift comes only from the spline term in
            // the translation.
            muroObstaculo.PositionZ = 0;
            muroObstaculoSombra.PositionZ = 0;
        }


        /// <summary>
        /// Sets only the positions and OffsetY; the spline and the flag keep their state unless
        /// Reset has been called.
        /// </summary>
        public override void ActivarNuevo( Vector3 pos)
        {
            this.OffsetY = 0.01f;

            muroObstaculo.Position = pos;
            muroObstaculoSombra.Position = pos;
            

           


        }

        


        public override void SubDrawShadow(Matrix shadow)
        {

            // The shadow uses its own mesh, drawn with the caller's shadow matrix.
            muroObstaculoSombra.DrawShadowWithMatrix(shadow);

        }

       

        public override void SubDraw()
        {
            muroObstaculo.Draw();
        }

        public override bool Drawable
        {
            get { return true; }
        }


        public override void Update(bool jugando)
        {
            // Both X values are multiplied by 1000, so the threshold of 50 means 0.05 world units.
            // For example, a wall at 0.30 and a van at 0.26 differ by 40 and trigger.
            if (Math.Abs(1000f * this.muroObstaculo.WorldPosition.X-1000f * dBaseExtendida.FurgonetaNormal.WorldPosition.X)<50f)
            {
                if(!follarlo) {
                    dBaseExtendida.NuevaExplosion(dBaseExtendida.FurgonetaNormal.LocalWorld.Translation 
                    + new Vector3(0.04f, -0f,0),
                    jugando);
                }
                follarlo = true;
            }

            if(follarlo) {
                // Advances the spline each frame for as long as the flag stays set.
                this.splineRetirada.UpdateUntilEnd(1f);
            }

            
            

            // Order matters: Z is pinned before the matrices are built, and the collision test
            // runs after this frame's movement.
            this.ComprobarMovimiento();
            this.CalculateLocalWorld();
            
            

            this.ComprobarObstaculoSobrePersonaje(jugando);
           

        }

        /// <summary>
        /// Returns the local X without the spline offset.
        /// </summary>
        public override float GetX()
        {
            return this.muroObstaculo.Position.X;
            
        }
    }
}
