/*
 * Drives one animated obstacle that scrolls left with the level, kills the character on near
 * contact, and backs away along a spline after it passes the van. The constructor builds two
 * copies of the same animated mesh: one is drawn normally, and the other is used only for the
 * planar shadow. Update moves both by the same step every frame. Each frame, Update runs the
 * animations, then the van proximity latch, the spline step, Z pinning, matrix building and
 * finally the collision test. Reset and ActivarNuevo prepare the object for reuse.
 */
using System;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{
    public class cAgente : cObstaculoGenerico
    {
        /// <summary>
        /// Visible mesh; GetX reads its Position and the collision test reads its WorldPosition.
        /// </summary>
        cObjeto3DAnimado agente;
        /// <summary>
        /// Second copy drawn only by SubDrawShadow; it gets the same movement as agente so the
        /// shadow stays under it.
        /// </summary>
        cObjeto3DAnimado agenteSombra;

        public cAgente(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            agente = new cObjeto3DAnimado(dBaseExtendida, "Mallas/agente", cObjeto3D.cTipoRender.ANIMADA, cObjeto3D.cTipoPhy.NONE); 
            agente.NewAnimation("alto");
            agente.LightEnabled = false;
            agente.Scale = 0.00027f * Vector3.One;
            // AutoLocalWorld is off on both meshes, so CalculateLocalWorld builds their LocalWorld
            // by hand every frame.
            agente.AutoLocalWorld = false;


            agenteSombra = new cObjeto3DAnimado(dBaseExtendida, "Mallas/agenteSombra", cObjeto3D.cTipoRender.ANIMADA, cObjeto3D.cTipoPhy.NONE);
            agenteSombra.NewAnimation("alto");
            agenteSombra.LightEnabled = false;
            agenteSombra.Scale = 0.00027f *  Vector3.One;
            agenteSombra.AutoLocalWorld = false;

            agente.Play("alto", cObjeto3DAnimado.cActionType.CONTINUA_LOOP);
            agenteSombra.Play("alto", cObjeto3DAnimado.cActionType.CONTINUA_LOOP);

            // Retreat path: after the 0.001 scaling in CalculateLocalWorld, its control points
            // become offsets (0, 0, 0.00001) and (0, 0.8, 1).
            splineRetirada = new cSpline(dBaseExtendida);
            splineRetirada.AddPoint(new Vector3(0,0,0.01f),false);
            splineRetirada.AddPoint(new Vector3(0, 800, 1000), true);
        }

        private cSpline splineRetirada;

        private float DistanciaParaColision = 0.01f;
        private float OffsetY = 0.1f;

        public override void ActivarLuces()
        {
            // The last-but-one argument is 22 times a factor in [0.5, 1), so it ranges from 11 to
            // just under 22 on each call.
            dBaseExtendida.ActivarLuz(agente, 240 * Vector2.One, 200 * Vector2.One, 0.0f * Vector2.UnitY, Color.LightBlue, "2", 0.6f, 1f, 999999, 22 * (0.5f + 0.5f * (float)dBaseExtendida.Random.NextDouble()), true);
        }
        public override void Reset()
        {
            agente.LuzMaxima = 0;
            agenteSombra.LuzMaxima = 0;
            splineRetirada.Restart();
            // Clearing the flag lets the van explosion fire again after reuse, and Restart sends
            // the retreat offset back to the start of the spline.
            follarlo = false;
        }

        private void CalculateLocalWorld()
        {
            // Scrolls left by speed times elapsed milliseconds and forces Y to OffsetY. The
            // translation adds the spline point scaled by 0.001 on top of Position, so the retreat
            // moves the drawn mesh without changing Position or GetX.
            agente.PositionX -= (dBaseExtendida.VelocidadDesplazamiento + 0f) * dBaseExtendida.LastMilliseconds;
            agente.PositionY = OffsetY;
            agente.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-90)) * Matrix.CreateScale(1f * agente.Scale) * Matrix.CreateTranslation(agente.Position + 0.001f * splineRetirada.GetActualPoint());

            // Same step for the shadow mesh, so both stay aligned as long as ActivarNuevo gave
            // them the same start.
            agenteSombra.PositionX -= (dBaseExtendida.VelocidadDesplazamiento + 0f) * dBaseExtendida.LastMilliseconds;
            agenteSombra.PositionY = OffsetY;
            agenteSombra.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(-90)) * Matrix.CreateScale(1f * agenteSombra.Scale) * Matrix.CreateTranslation(agenteSombra.Position  + 0.001f * splineRetirada.GetActualPoint());
        }

        public override void ComprobarObstaculoSobrePersonaje(bool jugando)
        {

            //Si el personaje está a menos de la distancia de colisión del agente, muere
            if (Vector3.Distance(dBaseExtendida.Personaje.WorldPosition, agente.WorldPosition) < DistanciaParaColision)
            {
                dBaseExtendida.Personaje.Matar(jugando);
            }
        }

        public override void ComprobarMovimiento()
        {
            // Z is pinned to 0 before CalculateLocalWorld runs, so any depth comes only from the
            // spline offset.
            agente.PositionZ = 0 ;
            agenteSombra.PositionZ = 0;
        }

        public override void ActivarNuevo(Vector3 pos)
        {
            // OffsetY becomes 0 here, so after the first activation the mesh sits at Y 0 instead
            // of the initial 0.1.
            OffsetY = 0;
            agente.Position = pos;
            agenteSombra.Position = pos;

                

        }

        public override void SubDrawShadow(Matrix shadow)
        {
            agenteSombra.DrawSkinnedPlanarShadowWithMatrix(shadow);
        }

        public override void SubDraw()
        {
           agente.Draw();
        }

        public override bool Drawable
        {
            get
            {
                return true;
            }
        }

        bool follarlo = false;

        public override void Update(bool jugando)
        {
            agente.Update();
            agenteSombra.Update();

            // Both X values are scaled by 1000 before the comparison, so the trigger band is 0.05
            // world units. For example, agent X 0.32 and van X 0.30 give 20 < 50. The flag
            // latches, so the explosion spawns only once per activation.
            if (Math.Abs(1000 * agente.WorldPosition.X - 1000 * dBaseExtendida.FurgonetaNormal.WorldPosition.X) < 50f)
            {
                if (!follarlo)
                {
                    dBaseExtendida.NuevaExplosion(dBaseExtendida.FurgonetaNormal.LocalWorld.Translation + new Vector3(0.04f, -0, 0), jugando);
                }
                follarlo = true;
            }

            if (follarlo)
            {
                // The spline advances only once the latch has been set.
                splineRetirada.UpdateUntilEnd(1.0f);
            }
            // Movement runs before the collision check, so the check uses this frame's moved
            // position.
            ComprobarMovimiento();
            CalculateLocalWorld();
            ComprobarObstaculoSobrePersonaje(jugando);

        }

        public override float GetX()
        {
            return agente.Position.X;
        }
    }
}
