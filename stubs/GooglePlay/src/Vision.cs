// Stand-in for Google Play services vision (Android.Gms.Vision, .Texts): text recognition from
// camera frames. The camera is a device: this camera source delivers no frames, so the detector
// is never run and no text is reported.
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Gms.Vision
{
    public enum CameraFacing
    {
        Back = 0,
        Front = 1
    }

    public class Frame : Java.Lang.Object
    {
        private readonly Metadata metadata = new Metadata();

        public Java.Nio.ByteBuffer GrayscaleImageData { get; private set; }

        public Bitmap Bitmap { get; private set; }

        public Metadata GetMetadata() => metadata;

        public class Metadata : Java.Lang.Object
        {
            public int Width { get; internal set; }

            public int Height { get; internal set; }

            public int Rotation { get; internal set; }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Frame frame = new Frame();

            public Builder SetBitmap(Bitmap image)
            {
                frame.Bitmap = image;
                frame.metadata.Width = image?.Width ?? 0;
                frame.metadata.Height = image?.Height ?? 0;
                return this;
            }

            public Builder SetRotation(int rotation)
            {
                frame.metadata.Rotation = rotation;
                return this;
            }

            public Frame Build() => frame;
        }
    }

    public class Detections : Java.Lang.Object
    {
        public Detections(SparseArray detectedItems)
        {
            DetectedItems = detectedItems;
        }

        public SparseArray DetectedItems { get; }
    }

    public abstract class Detector : Java.Lang.Object
    {
        private IProcessor processor;

        public virtual bool IsOperational => true;

        public abstract SparseArray Detect(Frame frame);

        public virtual bool SetFocus(int id) => false;

        public void SetProcessor(IProcessor processor) => this.processor = processor;

        /// <summary>Runs the detector on a frame and hands its detections to the processor.</summary>
        public void ReceiveFrame(Frame frame) => processor?.ReceiveDetections(new Detections(Detect(frame)));

        public virtual void Release() => processor?.Release();

        public interface IProcessor : Android.Runtime.IJavaObject
        {
            void ReceiveDetections(Detections detections);

            void Release();
        }
    }

    public class CameraSource : Java.Lang.Object
    {
        private CameraSource()
        {
        }

        public void Start(ISurfaceHolder holder)
        {
        }

        public void Stop()
        {
        }

        public void Release()
        {
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context, Detector detector)
            {
            }

            public Builder SetFacing(CameraFacing facing) => this;

            public Builder SetRequestedPreviewSize(int width, int height) => this;

            public Builder SetRequestedFps(float fps) => this;

            public Builder SetAutoFocusEnabled(bool autoFocusEnabled) => this;

            public CameraSource Build() => new CameraSource();
        }
    }
}

namespace Android.Gms.Vision.Texts
{
    public class TextBlock : Java.Lang.Object
    {
        public TextBlock(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    /// <summary>Recognises no text (there is no recogniser model on this device).</summary>
    public class TextRecognizer : Detector
    {
        private TextRecognizer()
        {
        }

        public override SparseArray Detect(Frame frame) => new SparseArray();

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
            }

            public TextRecognizer Build() => new TextRecognizer();
        }
    }
}
