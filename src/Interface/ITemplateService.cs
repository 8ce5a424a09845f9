/*
 * Contract for copying a named view from the custom or dord folder into use.
 */
using System.Threading.Tasks;

namespace BcwebtonTechnologies.BloggerDotCore.Interface
{
    public interface ITemplateService
    {
        Task ApplyCustomViewOnRuntime(string fileName);
        Task ApplyDordViewOnRuntime(string fileName);
    }
}
