using System;
using System.Collections.Generic;

public class DataModuleManger : Singletons<DataModuleManger>
{
    private Dictionary<Type, object> dataModules = new Dictionary<Type, object>();

    /// <summary>
    /// Made on first use; a module loads its table in its constructor.
    /// </summary>
    public T GetDataModule<T>() where T : new()
    {
        object module;
        if (!dataModules.TryGetValue(typeof(T), out module))
        {
            module = new T();
            dataModules[typeof(T)] = module;
        }
        return (T)module;
    }
}
