// Stand-in for the Unity engine: ParticleSystem, alive for `duration` seconds of game time after it starts.
namespace UnityEngine
{
    public class ParticleSystem : Behaviour
    {
        public float duration = 1f;
        private float startTime;
        private bool stopped;

        private void OnEnable() { Play(); }

        public void Play()
        {
            startTime = Time.time;
            stopped = false;
        }

        public void Stop() { stopped = true; }

        public bool IsAlive()
        {
            return !stopped && Time.time - startTime < duration;
        }
    }
}
