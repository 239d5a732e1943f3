/*
 * Opens one window per pair of window type and context, and brings that window to the front when
 * the same pair is requested again. The map of open windows lives in this instance.
 */
using CommunityToolkit.Mvvm.Messaging;
using ZallaLor.Common.Events;
using ZallaLor.Common.Logger;
using System;
using System.Collections.Generic;
using System.Windows;

namespace ZallaLor.Common.Navigation;

public class NavigationService : INavigationService
{
    /// <summary>
    /// Maps each open (window type, context) pair to its window.
    /// </summary>
    private Dictionary<(Type, object?), Window> _targets;

    public NavigationService()
    {
        _targets = new Dictionary<(Type, object?), Window>();
    }


    public void NavigateToWindow(Type targetType, object? context)
    {
        // The window type and the context itself form the key, so only an equal context (or null
        // for null) shares the window.
        var key = (targetType, context);
        if (_targets.TryGetValue(key, out Window? window))
        {
            window.Activate();
        }
        else
        {
            // The context is passed to the window's constructor. If creation yields null, nothing
            // is stored or shown.
            window = (Window?)Activator.CreateInstance(targetType, context);
            if (window != null)
            {
                _targets[key] = window;
                window.Show();
            }
        }       
    }

    public void RemoveTarget(Type targetWindow,  object? context)
    {
        var key = (targetWindow, context);
        if (_targets.TryGetValue(key, out Window? navigationTarget))
        {
            // Only forgets the window and does not close it. A later NavigateToWindow for the same
            // key creates a new one.
            _targets.Remove(key);
        }
    }
}
