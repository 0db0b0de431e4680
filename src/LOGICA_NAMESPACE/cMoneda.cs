/*
 * A collectible coin that scrolls left with the scene, bobs vertically and is collected when the
 * character gets close enough. Each Update advances the bobbing spline, pins both meshes to Z
 * zero, moves the coin and its shadow mesh and rebuilds their world matrices, then tests for
 * collection. ActivarNuevo places both meshes at the same point and randomly decides whether the
 * coin appears. Drawing and collection happen only while the coin is active.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace LOGICA_NAMESPACE
{

    public class cMoneda {

        

        SistemaFenlerexNamespace.cBaseExtendida dBaseExtendida;

        SistemaFenlerexNamespace.cObjeto3D monedaObstaculo;
        SistemaFenlerexNamespace.cObjeto3D monedaObstaculoSombra;

        bool activa;

        SistemaFenlerexNamespace.cSpline splineOscilacion;

        /// <summary>
        /// This value is also the mesh scale, so resizing the coin also changes its pickup radius.
        /// </summary>
        float DistanciaParaColision = 0.018f;
        /// <summary>
        /// ActivarNuevo overwrites this with 0.063, so 0.1 holds only until the first activation.
        /// </summary>
        float OffsetY = 0.1f;

        public cMoneda(SistemaFenlerexNamespace.cBaseExtendida dBaseExtendida) {

            

            this.dBaseExtendida = dBaseExtendida;
            

            monedaObstaculo = new cObjeto3D(dBaseExtendida, "Mallas/moneda");
            monedaObstaculo.LightEnabled = false;
            monedaObstaculo.Scale = DistanciaParaColision * Vector3.One;
            monedaObstaculo.AutoLocalWorld = false;
            monedaObstaculoSombra = new cObjeto3D(dBaseExtendida, "Mallas/monedaSombra");
            monedaObstaculoSombra.LightEnabled = false;
            monedaObstaculoSombra.Scale = DistanciaParaColision * Vector3.One;
            monedaObstaculoSombra.AutoLocalWorld = false;
            // The path goes from zero up 0.02 units and back to zero, so its current point, added
            // to the translation, makes the coin bob.
            splineOscilacion = new cSpline(dBaseExtendida);
            splineOscilacion.AddPoint(Vector3.Zero, false);
            splineOscilacion.AddPoint(0.02f * Vector3.UnitY, false);
            splineOscilacion.AddPoint(Vector3.Zero, true);
                       

        }
        public void ActivarLuces() {
            // The last numeric argument ranges from 11 (random 0) to 22 (random near 1).
            dBaseExtendida.ActivarLuz(monedaObstaculo, 240 * Vector2.One, 200 * Vector2.One, 0 * Vector2.UnitY, Color.LightBlue, "2", 0.6f, 1, 999999f, 22 * (0.5f + 0.5f * (float)dBaseExtendida.Random.NextDouble()), true);
        }
        public void Reset() {
            // Only the light limit is cleared; activa and positions are left as they were.
            monedaObstaculo.LuzMaxima = 0;
            monedaObstaculoSombra.LuzMaxima = 0;
        }
        void CalculateLocalWorld() {
            // Both meshes move by the same speed times elapsed milliseconds, so they stay aligned
            // after ActivarNuevo gives them the same start.
            monedaObstaculo.PositionX -= dBaseExtendida.VelocidadDesplazamiento * dBaseExtendida.LastMilliseconds;
            monedaObstaculo.PositionY = OffsetY;
            // The spline offset goes only into the matrix, never into Position, so Position stays
            // on the baseline.
            monedaObstaculo.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateScale(1 * monedaObstaculo.Scale) * Matrix.CreateTranslation(monedaObstaculo.Position + splineOscilacion.GetActualPoint());

            monedaObstaculoSombra.PositionX -= dBaseExtendida.VelocidadDesplazamiento * dBaseExtendida.LastMilliseconds;
            monedaObstaculoSombra.PositionY = OffsetY;
            monedaObstaculoSombra.LocalWorld = Matrix.CreateRotationY(MathHelper.ToRadians(0)) * Matrix.CreateScale(1 * monedaObstaculoSombra.Scale) * Matrix.CreateTranslation(monedaObstaculoSombra.Position + splineOscilacion.GetActualPoint());
            
        }
        public void ComprobarObstaculoSobrePersonaje(bool jugando) {
            if (activa) {
                // Clearing activa stops drawing and further checks, so ExtraMegas rises at most
                // once per activation.
                if (Vector3.Distance(dBaseExtendida.Personaje.WorldPosition, monedaObstaculo.WorldPosition) < DistanciaParaColision) {

                    activa = false;
                    dBaseExtendida.ExtraMegas++;
                    dBaseExtendida.NuevaExplosionMoneda(monedaObstaculo.LocalWorld.Translation, jugando);
                }
            }
        }
        public void ComprobarMovimiento() {
            monedaObstaculo.PositionZ = 0;
            monedaObstaculoSombra.PositionZ = 0;
        }
        public void ActivarNuevo(Vector3 pos) {
            // Advancing the spline by 0 to 9 steps gives each coin a different bobbing phase.
            splineOscilacion.Update(dBaseExtendida.Random.Next(0, 10));
            // Next(0, 100) yields 0 to 99, so values 0 to 29 make a 30% chance.
            activa = dBaseExtendida.Random.Next(0, 100) < 30;
            OffsetY = 0.063f;
            monedaObstaculo.Position = pos;
            monedaObstaculoSombra.Position = pos;
        }
        public void SubDrawShadow(Matrix shadow) {
            if (activa) {
                monedaObstaculoSombra.DrawShadowWithMatrix(shadow);
            }
        }
        public void SubDraw() {
            if (activa) {
                monedaObstaculo.Draw();
            }
        }
        public bool Drawable {
            get {
                return true;
            }
        }        
        /// <summary>
        /// CalculateLocalWorld must run before the collision test, which uses LocalWorld for the
        /// explosion position.
        /// </summary>
        public void Update(bool jugando) {
            splineOscilacion.Update(1);
            ComprobarMovimiento();
            CalculateLocalWorld();
            ComprobarObstaculoSobrePersonaje(jugando);
        }
        /// <summary>
        /// This is the scrolled X without the spline offset.
        /// </summary>
        public float GetX() {
            return monedaObstaculo.Position.X;
        }
    }
}
