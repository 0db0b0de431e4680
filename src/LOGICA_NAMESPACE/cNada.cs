/*
 * Obstacle slot that loads a wall mesh and scrolls it along -X each frame like the others. Its
 * draw, shadow and collision methods are empty, so it never shows and never kills the character.
 * It gives cObstaculoGlobal a choice that still moves and still reports an X position through
 * GetX.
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
    public class cNada : cObstaculoGenerico
    {
        cObjeto3D muroObstaculo;
        cSpline splineRetirada;
        bool follarlo;

        float DistanciaParaColision = 0.013f;
        float OffsetY = 0.1f;

        public cNada(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            muroObstaculo = new cObjeto3D(dBaseExtendida, "Mallas/muro");
            muroObstaculo.LightEnabled = false;
            muroObstaculo.Scale = 0.018f * Vector3.One;
            muroObstaculo.AutoLocalWorld = false;
            splineRetirada = new cSpline(dBaseExtendida);
            splineRetirada.AddPoint(Vector3.Zero, false);
            splineRetirada.AddPoint(new Vector3(0f, 800f, 1000f), true);
        }

        public override void ActivarLuces()
        {
            dBaseExtendida.ActivarLuz(muroObstaculo, 240f * Vector2.One, 200f * Vector2.One, 0f * Vector2.UnitY, Color.LightBlue, "2", 0.6f, 1f, 999999f, 22f * (0.5f + 0.5f * (float)dBaseExtendida.Random.NextDouble()), true);
        }

        public override void Reset()
        {
            muroObstaculo.LuzMaxima = 0f;
            splineRetirada.Restart();
            follarlo = false;
        }

        private void CalculateLocalWorld()
        {
            // X moves by speed × elapsed milliseconds each frame, the same rule the other
            // obstacles use.
            muroObstaculo.PositionX = muroObstaculo.PositionX - (dBaseExtendida.VelocidadDesplazamiento + 0f) * dBaseExtendida.LastMilliseconds;
            muroObstaculo.PositionY = OffsetY;
            // The wall is rotated +45° about Y, the opposite of the van. Nothing in this class
            // advances splineRetirada, so the offset term is whatever point the spline reports
            // after Restart.
            muroObstaculo.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(45.0f)) * Matrix.CreateScale(1f * muroObstaculo.Scale) * Matrix.CreateTranslation(muroObstaculo.Position + (0.001f * splineRetirada.GetActualPoint()));
        }

        public override void ComprobarObstaculoSobrePersonaje(bool jugando)
        {
        }

        public override void ComprobarMovimiento()
        {
            muroObstaculo.PositionZ = 0f;
        }

        public override void ActivarNuevo(Vector3 pos)
        {
            // Activation replaces the initial OffsetY of 0.1 with 0.01.
            OffsetY = 0.01f;
            muroObstaculo.Position = pos;
        }


        public override void SubDrawShadow(Matrix shadow)
        {            
        }


        public override void SubDraw()
        {            
        }

        public override bool Drawable
        {
            get
            {
                // Reports drawable even though SubDraw and SubDrawShadow draw nothing.
                return true;
            }
        }

        public override void Update(bool jugando)
        {           
            ComprobarMovimiento();
            CalculateLocalWorld();            
            ComprobarObstaculoSobrePersonaje(jugando);
        }


        public override float GetX()
        {
            // Returns the local X, which cObstaculoGlobal forwards when this slot is active.
            return muroObstaculo.Position.X;
        }
    }
}
