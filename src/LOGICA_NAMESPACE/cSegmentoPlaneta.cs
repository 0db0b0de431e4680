/*
 * Manages one tile of scrolling ground made of three layers that share a position and four lights
 * that move with them. Layers 1 and 2 use the especial render type with normal-mapping parameters,
 * and layer 3 is plain textured. Each layer has its own Draw method so the caller can draw them in
 * separate passes, with the lights drawn alongside layer 2. Update slides the tile left by speed
 * times elapsed milliseconds and wraps it from x = -2 to x = 6, and Espejo can mirror it along X.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LOGICA_NAMESPACE
{
    public class cSegmentoPlaneta
    {
        /// <summary>
        /// Shared creation counter; Reset multiplies each tile's index by 2 to get its starting x.
        /// </summary>
        private static int _INDEX = 0;
        private int index;

        private cBaseExtendida dBaseExtendida;

        private cObjeto3D segmento1;
        private cObjeto3D segmento2;
        private cObjeto3D segmento3;

        private List<Model> listaModelosSegmentos1 = new List<Model>();
        private List<Model> listaModelosSegmentos2 = new List<Model>();
        private List<Model> listaModelosSegmentos3 = new List<Model>();

        private Vector2 drawableLimits = new Vector2(-4.0f, 4.0f);
        /// <summary>
        /// X nudge added to every translation, set by Espejo: -0.01 when mirrored, zero otherwise.
        /// </summary>
        private Vector3 offsetSegmento = Vector3.Zero;

        List<cLuz> listaLuces = new List<cLuz>();

        public cSegmentoPlaneta(cBaseExtendida dBaseExtendida, Vector3 pos)
        {
            index = _INDEX; _INDEX++;

            this.dBaseExtendida = dBaseExtendida;

            cObjeto3D.cTipoRender tipoRender = cObjeto3D.cTipoRender.especial;

            segmento1 = new cObjeto3D(dBaseExtendida, "Mallas/cajaEspecial", tipoRender);
            segmento1.AutoLocalWorld = false;
            segmento1.Position = pos;
            segmento1.LightEnabled = false;
            segmento1.DefineNormalMappingID(0, new Vector4(1, 1, 1, 1), 0.6f * new Vector4(1, 1, 1, 1), 0.3f, 0.2f);
            segmento1.CreateNewNormalMappingID(new Vector4(1, 1, 1, 1), new Vector4(1, 1, 1, 1), 0.6f, 200);

            segmento2 = new cObjeto3D(dBaseExtendida, "Mallas/cajaEspecial", tipoRender);
            segmento2.AutoLocalWorld = false;
            segmento2.Position = pos;
            segmento2.LightEnabled = false;
            segmento2.DefineNormalMappingID(0, new Vector4(1, 1, 1, 1), 0.6f * new Vector4(1, 1, 1, 1), 0.3f, 0);
            segmento2.CreateNewNormalMappingID(new Vector4(1, 1, 1, 1), new Vector4(1, 1, 1, 1), 0.6f, 200);

            segmento3 = new cObjeto3D(dBaseExtendida, "Mallas/cajaEspecial", cObjeto3D.cTipoRender.texturizado);
            segmento3.AutoLocalWorld = false;
            segmento3.Position = pos;
            segmento3.LightEnabled = false;

            CargarModelosSegmentos();
            AsignarSegmento();

            for (int i = 0; i < 4; i++)
                listaLuces.Add(new cLuz(dBaseExtendida));

            // Reset replaces the positions set from pos above with x = 2*index.
            Reset();
        }

        public void ActivarLuces()
        {
            for (int i = 0; i < listaLuces.Count; i++)
            {
                listaLuces[i].ActivarLuces();
            }
        }

        private void CargarModelosSegmentos()
        {
            // The lists belong to each instance and start empty, so every new tile loads them.
            // Each of the four passes adds the same three asset names, and ContentManager returns
            // its cached Model for a name already loaded.
            if (this.listaModelosSegmentos1.Count <= 0)
            {
                string nombreSegmento = "4";

                for (int i = 0; i < 4; i++)
                {
                    listaModelosSegmentos1.Add(dBaseExtendida.Game.Content.Load<Model>(dBaseExtendida.GamePrefix + "Mallas/modeloSegmento_" + nombreSegmento + "_1"));
                    listaModelosSegmentos2.Add(dBaseExtendida.Game.Content.Load<Model>(dBaseExtendida.GamePrefix + "Mallas/modeloSegmento_" + nombreSegmento + "_2"));
                    listaModelosSegmentos3.Add(dBaseExtendida.Game.Content.Load<Model>(dBaseExtendida.GamePrefix + "Mallas/modeloSegmento_" + nombreSegmento + "_3"));
                }
            }
        }

        private void AsignarSegmento()
        {
            int indexSegmento = dBaseExtendida.Random.Next(0, 5);

            while (indexSegmento > 3)
                indexSegmento = dBaseExtendida.Random.Next(0, 5);

            indexSegmento = 3;

            // All three layers take entry 3 of their lists, which the four-pass load guarantees
            // exists.
            segmento1.SetModeloDirectamente(listaModelosSegmentos1[indexSegmento]);
            segmento2.SetModeloDirectamente(listaModelosSegmentos2[indexSegmento]);
            segmento3.SetModeloDirectamente(listaModelosSegmentos3[indexSegmento]);

            // A roughly even random draw decides whether this tile is mirrored.
            this.Espejo(dBaseExtendida.Random.Next(0, 100) < 50);
        }

        public void Reset()
        {
            // Example: index 3 starts at x = 6. Y and z become 0 here, and y is forced back to -1
            // on the next Update.
            segmento1.Position = 2 * index * Vector3.UnitX;
            segmento2.Position = 2 * index * Vector3.UnitX;
            segmento3.Position = 2 * index * Vector3.UnitX;
        }

        public void Update()
        {
            segmento1.PositionY = -1.0f;
            // Multiplying by LastMilliseconds ties the distance moved to elapsed time rather than
            // to frame count.
            segmento1.Position -= dBaseExtendida.VelocidadDesplazamiento * dBaseExtendida.LastMilliseconds * Vector3.UnitX;

            // Wrapping keeps the overshoot: at x = -2.03, sobra is 0.03 and the tile jumps to
            // 5.97. That is 8 units on, or four spacings of 2.
            if (segmento1.Position.X <= -2)
            {
                float sobra = -2 - segmento1.Position.X;
                segmento1.Position = (6 - sobra) * Vector3.UnitX;
            }

            // Layers 2 and 3 only copy layer 1, so layer 1 alone carries the scroll state.
            segmento2.Position = segmento1.Position;
            segmento3.Position = segmento1.Position;

            for (int i = 0; i < listaLuces.Count; i++)
            {
                // The four lights sit 0.25 apart along X, at offsets 0 to 0.75, and 0.1 above the
                // tile origin.
                listaLuces[i].Luz.Position = segmento1.Position + offsetSegmento + new Vector3(0.25f * i, 0.1f, 0.0f);
                listaLuces[i].Luz.LocalWorld = Matrix.CreateScale(listaLuces[i].Luz.Scale) * Matrix.CreateTranslation(listaLuces[i].Luz.Position);
            }

            // Scale comes before translation, so the -1 X scale from Espejo mirrors each layer
            // about its own origin before it is moved into place.
            segmento1.LocalWorld = Matrix.CreateScale(segmento1.Scale) * Matrix.CreateTranslation(segmento1.Position + offsetSegmento);
            segmento2.LocalWorld = Matrix.CreateScale(segmento2.Scale) * Matrix.CreateTranslation(segmento2.Position + offsetSegmento);
            segmento3.LocalWorld = Matrix.CreateScale(segmento3.Scale) * Matrix.CreateTranslation(segmento3.Position + offsetSegmento);
        }

        /// <summary>
        /// Changes show on the next Update, which folds Scale and offsetSegmento into LocalWorld.
        /// </summary>
        public void Espejo(bool inv)
        {
            // A negative X scale reverses triangle winding, so culling switches to CullClockwise
            // to keep the same faces visible. The other branch restores CullCounterClockwise.
            if (inv)
            {
                this.segmento1.DefaultCull = RasterizerState.CullClockwise;
                this.segmento2.DefaultCull = RasterizerState.CullClockwise;
                this.segmento3.DefaultCull = RasterizerState.CullClockwise;

                this.segmento1.Scale = new Vector3(-1,1,1);
                this.segmento2.Scale = new Vector3(-1, 1, 1);
                this.segmento3.Scale = new Vector3(-1, 1, 1);

                offsetSegmento = -0.01f * Vector3.UnitX;
            }
            else
            {
                this.segmento1.DefaultCull = RasterizerState.CullCounterClockwise;
                this.segmento2.DefaultCull = RasterizerState.CullCounterClockwise;
                this.segmento3.DefaultCull = RasterizerState.CullCounterClockwise;

                this.segmento1.Scale = new Vector3(1, 1, 1);
                this.segmento2.Scale = new Vector3(1, 1, 1);
                this.segmento3.Scale = new Vector3(1, 1, 1);

                offsetSegmento = Vector3.Zero;
            }
        }

        /// <summary>
        /// Returns true, so each draw method below draws without any condition.
        /// </summary>
        private bool Drawable
        {
            get
            {
                return true;
            }
        }

        public void DrawSegmento3()
        {
            if (Drawable)
            {
                segmento3.Draw();
            }
        }

        public void DrawSegmento2()
        {
            if (Drawable)
            {
                segmento2.Draw();

                for (int i = 0; i < listaLuces.Count; i++)
                {
                    listaLuces[i].Draw();
                }
            }
        }

        public void DrawSegmento1()
        {
            if (Drawable)
            {
                segmento1.Draw();
            }
        }
    }
}
