/*
 * Holds counts of read, expected, unexpected and unsynced assets, and raises
 * AssetCoundValueChangedEvent after any of the four stored counts is set so that listeners can
 * refresh. UnRead is not stored but worked out from Expected and Read.
 */
namespace DrabeLix.Common.Utils
{
    public class AssetsCount
    {
        public int Read
        {
            get { return read; }
            set
            {
                read = value;
                // The event fires on every set, even when the new value equals the old one.
                if (AssetCoundValueChangedEvent != null)
                    AssetCoundValueChangedEvent();
            }
        }

        /// <summary>
        /// This can go below zero: with Expected 10 and Read 12, UnRead is -2.
        /// </summary>
        public int UnRead { get { return Expected - Read; } }

        public int Expected
        {
            get { return expected; }
            set
            {
                expected = value;
                if (AssetCoundValueChangedEvent != null)
                    AssetCoundValueChangedEvent();
            }
        }

        public int Unexpected
        {
            get { return unexpected; }
            set
            {
                unexpected = value;
                if (AssetCoundValueChangedEvent != null)
                    AssetCoundValueChangedEvent();
            }
        }

        public int UnSynced
        {
            get { return unSynced; }
            set
            {
                unSynced = value;
                if (AssetCoundValueChangedEvent != null)
                    AssetCoundValueChangedEvent();
            }
        }

        /// <summary>
        /// Raises the event three times, once per setter, and leaves UnSynced unchanged.
        /// </summary>
        public void ClearAll()
        {
            Read = 0;
            Expected = 0;
            Unexpected = 0;
        }

        public void NotifyAll()
        {
            if (AssetCoundValueChangedEvent != null)
                AssetCoundValueChangedEvent();
        }

        public string GetAssetsCountsForOutput()
        {
            // Values are slash-separated in a fixed order; for example, Read 3, Expected 10,
            // Unexpected 2 and UnSynced 1 give "3/7/10/2/1".
            return string.Format("{0}/{1}/{2}/{3}/{4}", Read, UnRead, Expected, Unexpected, UnSynced);
        }

        #region data_members

        private int read;
        private int expected;
        private int unSynced;
        private int unexpected;

        public event AssetCountValueChangedEventHandler AssetCoundValueChangedEvent;

        #endregion
    }
}
