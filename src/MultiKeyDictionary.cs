/*
 * A two-level dictionary keyed first by T1 and then by T2. Reading the outer indexer creates an
 * empty inner dictionary on first use, so `d[a][b] = v` works without setup, while the two-key
 * ContainsKey checks both levels without adding anything.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    /// <summary>
    /// Hides rather than overrides the base indexer, so code holding this as a plain Dictionary
    /// gets the throwing base lookup.
    /// </summary>
    public new Dictionary<T2,T3> this[T1 key]
    {
        get
        {
            if (!base.ContainsKey(key))
                this.Add(key, new Dictionary<T2, T3>());

            Dictionary<T2, T3> result;
            TryGetValue(key, out result);
            return result;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> result;
        TryGetValue(key1, out result);
        if (result == null)
            return false;

        return result.ContainsKey(key2);
    }
}
