/*
 * Contract to open a window for a type and context, or drop it.
 */
using System;

namespace ZallaLor.Common.Navigation;

public interface INavigationService
{
    void NavigateToWindow(Type targetWindow, object? context);
    void RemoveTarget(Type targetWindow, object? context);
}
