namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Temporizador en segundos que cuenta hacia cero con el tiempo de cada frame.
    /// </summary>
    public class cTimer
    {
        private cBase dBase;

        public float ActualTime = 0;

        public cTimer(cBase dBase)
        {
            this.dBase = dBase;
        }

        public void Update()
        {
            ActualTime -= dBase.LastMilliseconds / 1000f;
            if (ActualTime < 0) ActualTime = 0;
        }

        public bool GetZero()
        {
            return ActualTime <= 0;
        }
    }
}
