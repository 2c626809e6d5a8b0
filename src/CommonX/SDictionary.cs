using System.Collections.Generic;

namespace CommonX
{
    /// <summary>
    /// The dictionary that the records and the sound manager keep their lookups in.
    /// </summary>
    public class SDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
