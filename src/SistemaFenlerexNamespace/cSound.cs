using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Sonido del juego. Con instanciaUnica se reproduce siempre la misma instancia (un nuevo Play
    /// la reinicia); sin ella cada Play abre una instancia nueva que se solapa con las anteriores.
    /// La música se repite en bucle. Las opciones de música y efectos y SonidoPermitido deciden si
    /// suena.
    /// </summary>
    public class cSound
    {
        public enum cTipoSonido
        {
            efecto,
            musica,
        }

        private cBase dBase;
        private SoundEffect sonido;
        private bool instanciaUnica;
        private List<SoundEffectInstance> listaInstancias = new List<SoundEffectInstance>();

        public cTipoSonido TipoSonido = cTipoSonido.efecto;

        public cSound(cBase dBase, string nombreSonido, bool instanciaUnica)
        {
            this.dBase = dBase;
            this.instanciaUnica = instanciaUnica;
            sonido = dBase.Game.Content.Load<SoundEffect>(dBase.GamePrefix + "Sonidos/" + nombreSonido);
            dBase.listaSonidos.Add(this);
        }

        public void Play()
        {
            bool activado = TipoSonido == cTipoSonido.musica ? dBase.MusicaActivada : dBase.EfectosActivados;
            if (!dBase.SonidoPermitido || !activado) return;
            listaInstancias.RemoveAll(i => i.State == SoundState.Stopped && !instanciaUnica);
            if (instanciaUnica && listaInstancias.Count > 0)
            {
                listaInstancias[0].Stop();
                listaInstancias[0].Play();
                return;
            }
            SoundEffectInstance instancia = sonido.CreateInstance();
            instancia.IsLooped = TipoSonido == cTipoSonido.musica;
            instancia.Play();
            listaInstancias.Add(instancia);
        }

        public void Stop()
        {
            foreach (SoundEffectInstance instancia in listaInstancias)
                instancia.Stop();
        }

        public bool IsPlaying
        {
            get { return listaInstancias.Exists(i => i.State == SoundState.Playing); }
        }
    }
}
