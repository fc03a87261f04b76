/*
 * Declares the service that fetches the contact list and the important links, each at a chosen
 * Fusillade priority.
 */
using Fusillade;
using System.Threading.Tasks;

namespace DallaVex
{
    public interface IContactUsService
    {
        Task<ContactUsResponse> GetContactUsList(Priority priority, string authorization);
        Task<DallaVex.Models.LinksResponse> GetImportantLinks(Priority priority, string authorization);
    }
}
