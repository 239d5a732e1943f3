/*
 * Anything that exposes a name to look it up by.
 */
namespace ZallaLor.Common.DataTypes;

public interface INamed
{
    string Name { get; }
}
