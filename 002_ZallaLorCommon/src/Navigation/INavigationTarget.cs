/*
 * Contract for a named object that can be checked and activated.
 */
namespace ZallaLor.Common.Navigation;

public interface INavigationTarget
{
    public string NavigationName { get; }

    public bool IsTarget();
    public void Activate(); 
}
