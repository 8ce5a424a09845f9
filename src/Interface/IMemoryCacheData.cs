using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Interface
{
    /// <summary>
    /// The front end's cache, handed in to ClientTask.
    /// </summary>
    public interface IMemoryCacheData
    {
        Task<T> Get<T>(string key);
    }
}
