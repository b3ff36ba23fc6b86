// Stand-in for the engine's VideoPlayer: Prepare completes at once, Play records; nothing is decoded.
namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public class VideoPlayer : Behaviour
    {
        public VideoSource source { get; set; }
        public string url { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isLooping { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public Texture texture { get; private set; }

        public void Prepare()
        {
            if (isPrepared) return;
            // The texture stays 0×0 here; Unity's takes the video's frame size.
            texture = new Texture2D(0, 0) { name = url };
            isPrepared = true;
        }

        public void Play() { Prepare(); isPlaying = true; }
    }
}
