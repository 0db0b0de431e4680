using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Texto sobre la pantalla virtual con la fuente del sistema. Size es la altura de una línea
    /// en unidades virtuales; Position2D es la mitad de la altura de la primera línea, en el
    /// centro del texto o a su izquierda según relativeTo.
    /// </summary>
    public class cTexto2D
    {
        private cBase dBase;
        private float fading = 1;

        public Vector2 Position2D = Vector2.Zero;
        public float Size = 30;
        public cRelative relativeTo = cRelative.centro;
        public string Texto = "";
        public Color Color = Color.White;

        public cTexto2D(cBase dBase)
        {
            this.dBase = dBase;
        }

        public float Fading
        {
            get { return fading; }
            set { fading = MathHelper.Clamp(value, 0, 1); }
        }

        public void IncrementarFading(float f)
        {
            Fading += f * dBase.LastMilliseconds / 1000f;
        }

        public void DecrementarFading(float f)
        {
            Fading -= f * dBase.LastMilliseconds / 1000f;
        }

        public void Draw()
        {
            if (fading <= 0 || string.IsNullOrEmpty(Texto)) return;
            Vector2 relacion = dBase.RelacionPantalla;
            float escala = Size / dBase.Fuente.LineSpacing * relacion.Y;
            Vector2 origen = new Vector2(relativeTo == cRelative.centro ? dBase.Fuente.MeasureString(Texto).X / 2f : 0, dBase.Fuente.LineSpacing / 2f);
            dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            dBase.SpriteBatch.DrawString(dBase.Fuente, Texto, new Vector2(Position2D.X, -Position2D.Y) * relacion, Color * fading, 0, origen, escala, SpriteEffects.None, 0);
            dBase.SpriteBatch.End();
        }
    }
}
