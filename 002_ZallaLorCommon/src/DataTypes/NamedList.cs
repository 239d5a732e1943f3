/*
 * Collection of INamed items that are unique by name, with lookup by name.
 */
using System.Collections;
using System.Collections.Generic;

namespace ZallaLor.Common.DataTypes;

public class NamedList<T> : IEnumerable<T> where T : INamed
{
    /// <summary>
    /// Keyed by each item's Name when it is added, so renaming an item later leaves it under its
    /// old key.
    /// </summary>
    private Dictionary<string, T> _itemDictionary;

    public T this[string key] => Get(key);

    public NamedList()
    {
        _itemDictionary = new Dictionary<string, T>();
    }       

    public void Add(T item)
    {
        // Dictionary.Add throws ArgumentException for a name that is already present and
        // ArgumentNullException for a null name.
        _itemDictionary.Add(item.Name, item);
    }

    public void Remove(T item)
    {
        // Removes whatever item is stored under this name, even if it is a different instance.
        _itemDictionary.Remove(item.Name);
    }

    /// <summary>
    /// Returns default(T), which is null for reference types, when the name is absent. The indexer
    /// goes through this method.
    /// </summary>
    public T Get(string name)
    {
        if (_itemDictionary.ContainsKey(name))
            return _itemDictionary[name];
        else
            return default(T);
    }

    public IEnumerator<T> GetEnumerator() 
    {
        foreach (KeyValuePair<string, T> item in _itemDictionary)
        {
            yield return item.Value;
        }
    }

    IEnumerator IEnumerable.GetEnumerator()  
    {
        return GetEnumerator();
    }
}   
