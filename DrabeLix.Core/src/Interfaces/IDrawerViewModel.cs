/*
 * Holds the left drawer items and can update the drawer's state.
 */
using System.Collections.Generic;
using DrabeLix.Core.ViewModels;

namespace DrabeLix.Core.Interfaces
{
    public interface IDrawerViewModel
    {
        List<LeftDrawerViewModel> LeftDrawerItems { get; set; }

        void UpdateDrawerState();
    }
}
