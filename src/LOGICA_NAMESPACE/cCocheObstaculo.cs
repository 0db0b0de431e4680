/*
 * Makes a car obstacle from a body mesh and a shadow mesh that scroll toward lower X at the shared
 * scroll speed and kill the character on contact. Update runs once per frame. It first checks
 * whether the car has come near FurgonetaNormal; if so it fires a single explosion and starts
 * moving both meshes along a retreat spline. It then pins Z, rebuilds both world matrices and
 * tests for collision. The follarlo flag links those steps across frames and only Reset clears it.
 */
using System;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LOGICA_NAMESPACE
{
    public class cCocheObstaculo:cObstaculoGenerico
    {
        private cObjeto3D CocheObstaculo;
        private cObjeto3D CocheObstaculoSombra;
        

        /// <summary>
        /// Contact radius in world units, compared with the straight-line distance between the
        /// character's world position and the car's.
        /// </summary>
        private float DistanciaParaColision = 0.02f;

        /// <summary>
        /// Starts at 0.1, but ActivarNuevo sets it to 0 and nothing restores it, so only a car that
        /// was never activated sits raised.
        /// </summary>
        private float OffsetY = 0.1f;

        /// <summary>
        /// Retreat path whose points are scaled by 0.001 when applied, so the end point (0, 800,
        /// 1000) lifts the car by 0.8 and pushes it 1.0 along Z.
        /// </summary>
        private cSpline splineRetirada;

        private bool follarlo;

        public cCocheObstaculo(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
           
                CocheObstaculo = new cObjeto3D(dBaseExtendida, "Mallas/cocheObstaculo", cObjeto3D.cTipoRender.normal, cObjeto3D.cTipoPhy.NoPhy);
                CocheObstaculo.LightEnabled = false;
                CocheObstaculo.Scale = 0.018f * Vector3.One;
                // AutoLocalWorld is off for both meshes because CalculateLocalWorld builds their
                // LocalWorld by hand each frame.
                CocheObstaculo.AutoLocalWorld = false;
                

                CocheObstaculoSombra = new cObjeto3D(dBaseExtendida, "Mallas/CocheObstaculoSombra", cObjeto3D.cTipoRender.normal, cObjeto3D.cTipoPhy.NoPhy);
                CocheObstaculoSombra.LightEnabled = false;
                CocheObstaculoSombra.Scale = 0.018f * Vector3.One;
                CocheObstaculoSombra.AutoLocalWorld = false;

            splineRetirada = new cSpline(dBaseExtendida);
            splineRetirada.AddPoint(new Vector3(0, 0, 0),false);
            splineRetirada.AddPoint(new Vector3(0, 800, 1000),true);
            
        }

        public override void ActivarLuces()
        {
            // The last numeric argument is randomized on each call: 22 times a factor in [0.5,
            // 1.0), so between 11 and 22.
            dBaseExtendida.ActivarLuz(CocheObstaculo, 240 * Vector2.One, 200 * Vector2.One, 0 * Vector2.UnitY, Color.LightBlue, "2", 0.6f, 1.0f, 999999, 22 * (0.5f + 0.5f * (float)dBaseExtendida.Random.NextDouble()), true);        
        }

        public override void Reset()
        {
            CocheObstaculo.LuzMaxima = 0;            
            CocheObstaculoSombra.LuzMaxima = 0;

            splineRetirada.Restart();

            // Clearing the flag re-arms the one-shot explosion in Update; position and OffsetY are
            // left for ActivarNuevo to set.
            follarlo = false;
        }

        private void CalculateLocalWorld()
        {
            // The scroll is scaled by frame time: at speed 0.00013 and 16 ms the car moves 0.00208
            // toward lower X.
            CocheObstaculo.PositionX -= (dBaseExtendida.VelocidadDesplazamiento + 0) * dBaseExtendida.LastMilliseconds;
            CocheObstaculo.PositionY = OffsetY;
            // The order is rotate -45° about Y, then scale, then translate, so rotation and scale
            // act about the mesh's own origin before it is placed at Position plus the scaled
            // retreat offset.
            CocheObstaculo.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-45)) * Matrix.CreateScale(1*CocheObstaculo.Scale) * Matrix.CreateTranslation(CocheObstaculo.Position+0.001f*splineRetirada.GetActualPoint());

            CocheObstaculoSombra.PositionX -= (dBaseExtendida.VelocidadDesplazamiento + 0) * dBaseExtendida.LastMilliseconds;
            CocheObstaculoSombra.PositionY = OffsetY;
            CocheObstaculoSombra.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-45)) * Matrix.CreateScale(1*CocheObstaculoSombra.Scale) * Matrix.CreateTranslation(CocheObstaculoSombra.Position + 0.001f * splineRetirada.GetActualPoint());
        }

        public override void ComprobarObstaculoSobrePersonaje(bool jugando)
        {
            // The character's WorldPosition is its avatar translation, so the hit test is against
            // the avatar and not the car mesh it drives.
            if (Vector3.Distance(dBaseExtendida.Personaje.WorldPosition, CocheObstaculo.WorldPosition) < DistanciaParaColision)
            {
                dBaseExtendida.Personaje.Matar(jugando);
            }
        } 
 
        public override void ComprobarMovimiento()
        {
            CocheObstaculo.PositionZ = 0;
            CocheObstaculoSombra.PositionZ = 0;
        }

        public override void ActivarNuevo(Vector3 pos)
        {
            OffsetY = 0;
            CocheObstaculo.Position = pos;
            CocheObstaculoSombra.Position = pos;
        }

        public override void SubDrawShadow(Matrix shadow)
        {
            CocheObstaculoSombra.DrawShadowWithMatrix(shadow);                                                      
        }

        public override void SubDraw()
        {                   
            // The shadow mesh is drawn before the body.
            CocheObstaculoSombra.Draw();
            CocheObstaculo.Draw();
        }

        public override bool Drawable
        {
            get { return true; }
        }

        public override void Update(bool jugando)
        {
            // Both X values are multiplied by 1000 before the test, so it passes when the car is
            // within 0.05 world units of the van along X.
            if (Math.Abs(1000 * CocheObstaculo.WorldPosition.X - 1000 *dBaseExtendida.FurgonetaNormal.WorldPosition.X) < 50)
            {
                // This guard fires the explosion once per activation, because the flag set below
                // stays true on every later frame.
                if (!follarlo)
                {
                    dBaseExtendida.NuevaExplosion(dBaseExtendida.FurgonetaNormal.LocalWorld.Translation+new Vector3(0.04f,-0, 0),jugando);
                    

                }

                follarlo = true;
               
            }

            if (follarlo)
            {
                // Once triggered, the retreat spline advances every frame until it reaches its
                // end.
                splineRetirada.UpdateUntilEnd(1);
            }

            // Z is pinned to 0 before the world matrices are built from Position.
            ComprobarMovimiento();

            CalculateLocalWorld();

        


            ComprobarObstaculoSobrePersonaje(jugando);            
        }

        public override float GetX()
        {
            // Returns the scrolled X only; the retreat offset is not included.
            return CocheObstaculo.Position.X;
        }      
    }
}
