/*
 * Obstacle van that scrolls along -X and kills the character on contact, drawn as a body mesh with
 * a separate shadow mesh. Update runs each frame and watches the X gap to the base's
 * FurgonetaNormal. When the two meet it fires one explosion and starts moving the van along
 * splineRetirada. It then pins Z, rebuilds both world matrices and runs the collision test, in
 * that order. cObstaculoGlobal picks this obstacle and calls ActivarNuevo and then Reset to reuse
 * it.
 */
#region Using directives

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

using SistemaFenlerexNamespace;

#endregion

namespace LOGICA_NAMESPACE
{
    public class cFurgonetaObstaculo : cObstaculoGenerico
    {
        cObjeto3D furgonetaObstaculo;
        cObjeto3D furgonetaObstaculoSombra;
        cSpline splineRetirada;
        /// <summary>
        /// follarlo becomes true when the van reaches FurgonetaNormal; it limits the explosion to
        /// one per activation and keeps the spline advancing.
        /// </summary>
        bool follarlo;

        float DistanciaParaColision = 0.02f;
        /// <summary>
        /// OffsetY starts at 0.1, but ActivarNuevo sets it to 0, so an activated van sits at Y 0.
        /// </summary>
        float OffsetY = 0.1f;

        public cFurgonetaObstaculo(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            furgonetaObstaculo = new cObjeto3D(dBaseExtendida, "Mallas/furgonetaObstaculo");
            furgonetaObstaculo.LightEnabled = false;            
            furgonetaObstaculo.Scale = new Vector3(0.018f, 0.018f, 0.018f);
            // Automatic local-world building is off for both meshes because CalculateLocalWorld
            // builds their LocalWorld matrices itself.
            furgonetaObstaculo.AutoLocalWorld = false;
            furgonetaObstaculoSombra = new cObjeto3D(dBaseExtendida, "Mallas/furgonetaObstaculoSombra");
            furgonetaObstaculoSombra.LightEnabled = false;
            furgonetaObstaculoSombra.Scale = 0.018f * Vector3.One;
            furgonetaObstaculoSombra.AutoLocalWorld = false;
            splineRetirada = new cSpline(dBaseExtendida);
            splineRetirada.AddPoint(Vector3.Zero, false);
            // The spline runs from the origin to (0, 800, 1000); CalculateLocalWorld scales it by
            // 0.001, so the offset ends at (0, 0.8, 1.0).
            splineRetirada.AddPoint(new Vector3(0f, 800f, 1000f), true);

        }

        public override void ActivarLuces()
        {
            // The last numeric argument is drawn per call between 11 (22 × 0.5) and 22 (22 × 1.0).
            dBaseExtendida.ActivarLuz(furgonetaObstaculo, 240f * Vector2.One, 200f * Vector2.One, 0f * Vector2.UnitY, Color.LightBlue, "2", 0.6f, 1f, 999999f, 22f * (0.5f + 0.5f * (float)dBaseExtendida.Random.NextDouble()), true);            
        }

        public override void Reset()
        {
            furgonetaObstaculo.LuzMaxima = 0f;
            furgonetaObstaculoSombra.LuzMaxima = 0f;
            splineRetirada.Restart();
            follarlo = false;
        }

        private void CalculateLocalWorld()
        {
            // X moves by speed × frame time: a speed of 0.0001 per ms over 16 ms shifts X by
            // 0.0016. The shadow gets the same shift so both meshes stay together.
            furgonetaObstaculo.PositionX = furgonetaObstaculo.PositionX - (dBaseExtendida.VelocidadDesplazamiento + 0f) * dBaseExtendida.LastMilliseconds; 
            furgonetaObstaculo.PositionY = OffsetY;
            // XNA multiplies row vectors, so the mesh is rotated -45° about Y, then scaled, then
            // moved to Position plus the scaled spline offset.
            furgonetaObstaculo.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-45.0f)) * Matrix.CreateScale(1f * furgonetaObstaculo.Scale) * Matrix.CreateTranslation(furgonetaObstaculo.Position + (0.001f * splineRetirada.GetActualPoint()));

            furgonetaObstaculoSombra.PositionX = furgonetaObstaculoSombra.PositionX - (dBaseExtendida.VelocidadDesplazamiento + 0f) * dBaseExtendida.LastMilliseconds;
            furgonetaObstaculoSombra.PositionY = OffsetY;
            furgonetaObstaculoSombra.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-45.0f)) * Matrix.CreateScale(1f * furgonetaObstaculoSombra.Scale) * Matrix.CreateTranslation(furgonetaObstaculoSombra.Position + (0.001f * splineRetirada.GetActualPoint()));
        }

        public override void ComprobarObstaculoSobrePersonaje(bool jugando) 
        {
            // The character dies when its world position is closer than 0.02 units to the van's.
            if (Vector3.Distance(dBaseExtendida.Personaje.WorldPosition, furgonetaObstaculo.WorldPosition) < DistanciaParaColision)
            {
                dBaseExtendida.Personaje.Matar(jugando);
            }
        }

        public override void ComprobarMovimiento()
        {
            furgonetaObstaculo.PositionZ = 0f;
            furgonetaObstaculoSombra.PositionZ = 0f;
        }

        public override void ActivarNuevo(Vector3 pos)
        {
            OffsetY = 0;
            furgonetaObstaculo.Position = pos;
            furgonetaObstaculoSombra.Position = pos;
        }


        public override void SubDrawShadow(Matrix shadow)
        {
            furgonetaObstaculoSombra.DrawShadowWithMatrix(shadow);
        }


        public override void SubDraw()
        {
            furgonetaObstaculo.Draw();
        }

        public override bool Drawable
        {
            get
            {
                return true;
            }
        }

        public override void Update(bool jugando)
        {
            // Both X values are multiplied by 1000 before comparing, so the trigger fires when
            // they are less than 0.1 units apart.
            if (Math.Abs(1000f * furgonetaObstaculo.WorldPosition.X - 1000f * dBaseExtendida.FurgonetaNormal.WorldPosition.X) < 100f)
            {
                if (follarlo == false)
                {
                    // The explosion appears 0.04 units along +X from FurgonetaNormal's
                    // translation, and only on the frame follarlo first turns true.
                    dBaseExtendida.NuevaExplosion(dBaseExtendida.FurgonetaNormal.LocalWorld.Translation + new Vector3(0.04f, -0f, 0f), jugando); 
                }
                follarlo = true;
            }

            if (follarlo)
            {
                splineRetirada.UpdateUntilEnd(1f);
            }
            // Z is pinned before the matrices are rebuilt, and the collision test runs after this
            // frame's move.
            ComprobarMovimiento();
            CalculateLocalWorld();            
            ComprobarObstaculoSobrePersonaje(jugando);
        }


        public override float GetX()
        {
            // Returns the local Position.X, which leaves out the spline offset.
            return furgonetaObstaculo.Position.X;
        }
    }
}
