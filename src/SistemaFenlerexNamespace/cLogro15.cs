/*
 * Defines the achievement for finishing world 2 with all medals and sets only its localized
 * description. All three hooks are empty, so any checking or extra drawing is left to
 * cLogroGenerico.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cLogro15 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;
        public cLogro15(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // The description depends on the current language; any other language falls to default
            // and keeps whatever Descripcion the base set.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.INGLES:
                    Descripcion = "Finish world 2 with all medals";
                    break;
                case cPrefijo.cTipoIdioma.CASTELLANO:
                    Descripcion = "Termina mundo 2 con todas las medallas";
                    break;
                case cPrefijo.cTipoIdioma.FRANCES:
                    Descripcion = "Fini le monde 2 avec toutes les medailles";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Empty override, so this class adds no condition test of its own.
        /// </summary>
        protected override void TestComprobacion()
        { }
        public override void DrawObtencionExtended()
        { }

        public override void DrawDescripcionExtended()
        { }
    }
}
