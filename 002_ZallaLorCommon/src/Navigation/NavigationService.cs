using CommunityToolkit.Mvvm.Messaging;
using ZallaLor.Common.Events;
using ZallaLor.Common.Logger;
using System;
using System.Collections.Generic;
using System.Windows;

namespace ZallaLor.Common.Navigation;

/// <summary>
/// Keeps at most one open window per window type and context, reactivating an existing one instead
/// of creating a duplicate.
/// </summary>
public class NavigationService : INavigationService
{
    private Dictionary<string, Window> _targets;

    public NavigationService()
    {
        _targets = new Dictionary<string, Window>();
    }


    public void NavigateToWindow(Type targetType, object? context)
    {
        int i = 0;
        if (context != null)
        {
            // The context's hash code forms the key, so contexts whose hashes collide share one
            // window.
            i = context.GetHashCode();
        }
        // Example: type Foo.Bar with context hash 42 gives "Foo.Bar_context_42"; a null context
        // gives "..._context_0".
        string key = targetType.FullName + "_context_" + i;
        if (_targets.TryGetValue(key, out Window? window))
        {
            window.Activate();
        }
        else
        {
            // The window type needs a constructor taking the context as its single argument.
            window = (Window?)Activator.CreateInstance(targetType, context);
            if (window != null)
            {
                _targets[key] = window;
                window.Show();
            }
        }       
    }

    /// <summary>
    /// Must be called when a window closes, or NavigateToWindow would activate the closed window
    /// again.
    /// </summary>
    public void RemoveTarget(Type targetWindow,  object? context)
    {
        int i = 0;
        if(context != null)
        {
            i = context.GetHashCode();
        }         

        // Built the same way as in NavigateToWindow so both find the same entry.
        string key = targetWindow.FullName + "_context_" + i;
        if (_targets.TryGetValue(key, out Window? navigationTarget))
        {
            _targets.Remove(key);
        }
    }
}
