// Stand-in for MMT.MobileMovieTexture, a third-party movie decoder that is not on NuGet. There is
// no decoder here: a played movie has no frames, so it reports onFinished on its next Update.
using UnityEngine;

namespace MMT
{
    public class MobileMovieTexture : MonoBehaviour
    {
        public delegate void OnFinished(MobileMovieTexture sender);

        public event OnFinished onFinished;

        private bool _playing;

        public string Path { get; set; }

        public void Play()
        {
            _playing = true;
        }

        public void Stop()
        {
            _playing = false;
        }

        void Update()
        {
            if (!_playing)
                return;
            _playing = false;
            if (onFinished != null)
                onFinished(this);
        }
    }
}
