/*
 * Android implementation of the core audio player. The constructor registers the new object as the
 * shared Core.AudioPlayer.Instance, takes the system vibrator and preloads two raw sounds into a
 * SoundPool. The beep and inventory-warning methods replay those sounds by the IDs saved at
 * construction, and Vibrate forwards to the vibrator when one was obtained.
 */
namespace DrabeLix.Droid
{
    using Android.Content;
    using Android.Media;
    using Android.OS;

    using Cirrious.MvvmCross.Droid.Interfaces;
    using Cirrious.MvvmCross.Interfaces.ServiceProvider;
    using DrabeLix.Droid;

    public class AudioPlayer : Core.AudioPlayer, IMvxServiceConsumer<IMvxAndroidCurrentTopActivity>
    {
        #region Fields

        private Vibrator vibrator;

        private SoundPool soundPool;

        private int beepId;

        private int inventoryWarningId;

        #endregion

        #region Constructors and Destructors

        public AudioPlayer(Context applicationContext)
        {
            Core.AudioPlayer.Instance = this;

            this.vibrator = (Vibrator)applicationContext.GetSystemService(Context.VibratorService);

            // Up to 10 sounds can play at once on the notification stream; Load returns the IDs
            // that Play needs later.
            this.soundPool = new SoundPool(10, Stream.Notification, 0);
            this.beepId = this.soundPool.Load(applicationContext, Resource.Raw.single_beep, 1);
            this.inventoryWarningId = this.soundPool.Load(applicationContext, Resource.Raw.inventory_warning, 1);
        }

        #endregion
        #region Public Methods and Operators

        public override void PlayFile(string fileName)
        {
        }

        public override void RfIdTagBeep()
        {
            // Full left and right volume, priority 1, no looping (0) and normal playback rate.
            this.soundPool.Play(this.beepId, 1, 1, 1, 0, 1f);
        }

        public override void FindTone()
        {
        }

        public override void PlayInventoryWarning()
        {
            this.soundPool.Play(this.inventoryWarningId, 1, 1, 1, 0, 1f);
        }

        public override void Vibrate(int delay)
        {
            if (this.vibrator != null)
            {
                this.vibrator.Vibrate(delay);
            }
        }

        #endregion
    }
}
