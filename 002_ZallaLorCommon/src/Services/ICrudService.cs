namespace ZallaLor.Services;

/// <summary>
/// Common base of the data services of one item type.
/// </summary>
public interface ICrudService<T>
{
}
