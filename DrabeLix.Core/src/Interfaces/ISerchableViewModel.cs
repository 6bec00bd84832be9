/*
 * Describes a search view model that returns predictions for a text through a callback and can run
 * actions on the main thread.
 */
using System;
using System.Collections.Generic;

namespace DrabeLix.Core.Interfaces
{
    public interface ISerchableViewModel
    {
        void InvokeOnMainThread(Action action);

        void DoGetSearchPredictionsCommand(string text, Action<List<string>> setSearchPredictions);
    }
}
