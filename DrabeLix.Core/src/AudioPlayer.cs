/*
 * Abstract sound and vibration player; a platform subclass implements it and publishes itself
 * through the Instance setter, which only subclasses can reach.
 */
namespace DrabeLix.Core
{
    public abstract class AudioPlayer
    {
        public static AudioPlayer Instance { get; protected set; }

        public abstract void PlayFile(string fileName);

        public abstract void RfIdTagBeep();

	    public abstract void FindTone();
        public abstract void PlayInventoryWarning();

        public abstract void Vibrate(int delay);
    }
}
