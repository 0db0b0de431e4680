using System.Globalization;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Sufijos de los nombres de textura y idioma del sistema. El juego tiene un solo juego de
    /// arte para todos los idiomas y plataformas, así que los sufijos son vacíos.
    /// </summary>
    public static class cPrefijo
    {
        public enum cTipoPrefijo
        {
            ninguno,
            NINGUNO = ninguno,
            normal,
            idiomaYPlataforma,
            soloIdioma,
            maximaResolucion,
            VISIBLE_MODO_3D,
        }

        /// <summary>
        /// Cuatro idiomas; el resto de nombres son alias que usan los logros y el juego. Cada
        /// switch usa solo los tres nombres de su propia familia.
        /// </summary>
        public enum cTipoIdioma
        {
            EN,
            SPA,
            FR,
            DE,
            en = EN, ingles = EN, INGLES = EN,
            es = SPA, ES = SPA, español = SPA, CASTELLANO = SPA,
            fr = FR, frances = FR, FRANCES = FR,
            alemán = DE,
        }

        public static string GetSufixAuto()
        {
            return "";
        }

        public static string GetSufixSoloIdiomaAuto()
        {
            return "";
        }

        /// <summary>
        /// Sufijo que corresponde a cada tipo de prefijo.
        /// </summary>
        public static string GetSufix(cTipoPrefijo tipoPrefijo)
        {
            switch (tipoPrefijo)
            {
                case cTipoPrefijo.idiomaYPlataforma:
                case cTipoPrefijo.maximaResolucion:
                    return GetSufixAuto();
                case cTipoPrefijo.soloIdioma:
                    return GetSufixSoloIdiomaAuto();
                default:
                    return "";
            }
        }

        /// <summary>
        /// Idioma de la interfaz del sistema; inglés si no es uno de los conocidos.
        /// </summary>
        public static cTipoIdioma GetTipoIdioma()
        {
            switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "es": return cTipoIdioma.SPA;
                case "fr": return cTipoIdioma.FR;
                case "de": return cTipoIdioma.DE;
                default: return cTipoIdioma.EN;
            }
        }
    }
}
