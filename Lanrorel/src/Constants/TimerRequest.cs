namespace Lanrorel.Constants
{
    public class TimerRequest
    {
        private bool timerStop;

        public void Pause()
        {
            timerStop = true;
        }

        public void Resume()
        {
            timerStop = false;
        }

        public bool IsPauseRequired()
        {
            return timerStop;
        }
    }
}
