/*
 * Empty class with only a parameterless constructor.
 */
using CommunityToolkit.Mvvm.Messaging;
using System.Windows;

namespace ZallaLor.Common.Navigation;

public class NavigationTarget
{

    public NavigationTarget()
    {
    }
}
