/*
 * Starts, re-captions and stops a progress indicator for a view; the cancelable form also takes a
 * bool handler, texts for cancelable and canceling, a timeout in seconds and a caption.
 */
using System;

namespace DrabeLix.Core.Interfaces
{
    public interface ILongRuningProcessReporter
    {
        void Start(object view, string text, bool hideSpinner);
        void StartCancelable(object view, Action<bool> handler, string cancelableText, string cancelingText, bool hideSpinner, int timeoutSeconds, string caption);
        void UpdateCancelableCaption(string caption);
        void Stop();

        void Process(Action ation);
    }
}
