/*
 * A cache kept in a dictionary: Get casts the stored object to T, and a missing key throws.
 */
using BcwebtonTechnologies.BloggerDotCore.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Example
{
    public class MemoryCacheData : Dictionary<string, object>, IMemoryCacheData
    {
        public Task<T> Get<T>(string key) => Task.FromResult((T)this[key]);
    }
}
