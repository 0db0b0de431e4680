/*
 * Draws a 3D marker tied to a track segment, placed one unit above the given position. Its Z angle
 * is the segment's base rotation plus a fixed offset, and its X angle is fixed. Update supplies
 * the current base rotation and CalculateLocalWorldExtendedBefore turns it into the world matrix.
 */
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LOGICA_NAMESPACE
{
    public class cIdentificadorSegmento:cObjeto3D
    {
        private float rotZOffset;
        private float rotXOffset;

        public cIdentificadorSegmento(cBaseExtendida dBaseExtendida, string name, Vector3 pos, float rotZOffset, float rotXOffset)
            :base(dBaseExtendida, name,cObjeto3D.cTipoRender.normal,cObjeto3D.cTipoPhy.NoPhy)
        {

            this.rotZOffset = rotZOffset;
            this.rotXOffset = rotXOffset;

            AutoLocalWorld = false;

            Position = pos + Vector3.UnitY;            
            
            Scale = 0.05f * Vector3.One;
            // Culling is off, so both faces of the mesh are drawn.
            DefaultCull = RasterizerState.CullNone;

            LightEnabled = false;
        }

        public void Update(float rotacionSegmentoBase)
        {
            Rotation = MathHelper.ToRadians(rotacionSegmentoBase + rotZOffset) * Vector3.UnitZ +MathHelper.ToRadians(rotXOffset) * Vector3.UnitX ;
        }

        public override void CalculateLocalWorldExtendedBefore()
        {
            // The rotations are applied after the translation, so the marker swings around the
            // world origin by the segment angle instead of turning in place.
            localWorld = Matrix.CreateScale(scale) * Matrix.CreateTranslation(Position) * Matrix.CreateRotationX(Rotation.X) * Matrix.CreateRotationZ(Rotation.Z);     
        }

        public override void Draw()
        {            
            base.Draw();
            
        }

 

    }
}
