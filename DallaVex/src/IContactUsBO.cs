/*
 * Declares storing a contact detail list in a cache and reading the cached list back.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace DallaVex
{
    public interface IContactUsBO
    {
        Task CacheContactUsAsync(List<ContactUsDetail> contactUsDetail);
        Task<List<ContactUsDetail>> GetCatchedContactUsAsync();
    }
}
